/*
 * Lists file names for the national code held in NationalCode and shows a chosen file in a PDF
 * window. GetData asks TestTransferManager for the names and wraps each one in a Files row for the
 * base grid, and BindGrid makes the grid fetch again. PdfShow downloads a file as base64 text
 * through GetFile, decodes it into PdfSource, then makes the window visible. The media-query
 * handlers record the WindowSize and call UpdateFormLayout to pick the window width.
 */
using Clinic.Presentation.Data;
using DNTPersianUtils.Core;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Controls;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components.Forms;
using Framework.Common;
using Clinic.Presentation.Interface;

namespace Clinic.PWA.Pages.TestTransfer;

public partial class GetTestsListPage : BaseListComponent<Files>
{
    public string NationalCode;
    bool pdfWindowVisible;

    public override string GetPageTitle()
    {
        return "دریافت جواب از آزمایشگاه";
    }

    public TelerikGrid<Files> MainGridRef { get; set; }

    public override async Task<ServiceResult<List<Files>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
    {
        ServiceResult<List<Files>> serviceResult = new ServiceResult<List<Files>>();

        // With no NationalCode the empty result is returned, so the grid gets no rows and the
        // manager is not called.
        if(string.IsNullOrEmpty(NationalCode))
        {
            return serviceResult;
        }

        ServiceResult<List<string>> response = await new TestTransferManager().GetFilesByNationalCode(NationalCode);

        var res = new List<Files>();

        // Each returned name becomes one row, and ItemsCount below is the number of these rows.
        foreach(var item in response.Result)
        {
            res.Add(new Files
            {
                FileName = item
            });
        }

        serviceResult.Result = res;

        serviceResult.ItemsCount = res.Count;

        return serviceResult;
    }

    public void BindGrid()
    {
        // MainGridRef must be assigned before this call, or it throws NullReferenceException.
        this.MainGridRef.Rebind();
    }

    public enum DefaultWindowsSizes
    {
        Small,
        Medium,
        Large,
        VeryLarge,
    }
    public DefaultWindowsSizes WindowSize { get; set; }

    public void SmallMediaQueryChange(bool matchesMediaQuery)
    {
        if (matchesMediaQuery)
        {
            WindowSize = DefaultWindowsSizes.Small;
            UpdateFormLayout();
        }
    }

    [Parameter]
    public string WindowLargeWidth { get; set; } = "60%";

    [Parameter]
    public string WindowSmalWidth { get; set; } = "100%";

    /// <summary>
    /// Starts equal to WindowLargeWidth's default, so the width is 60% until a media query changes
    /// it.
    /// </summary>
    public string windowWidth = "60%";
    [Parameter]
    public string WindowWidth
    {
        get { return windowWidth; }
        set
        {
            windowWidth = value;
        }
    }

    public void UpdateFormLayout()
    {
        // Only Large takes the large width; Small and Medium both get WindowSmalWidth, so with the
        // defaults Medium gives "100%" and Large "60%".
        WindowWidth = WindowSize == DefaultWindowsSizes.Large ? WindowLargeWidth : WindowSmalWidth;
    }

    public void MediumMediaQueryChange(bool matchesMediaQuery)
    {
        if (matchesMediaQuery)
        {
            WindowSize = DefaultWindowsSizes.Medium;
            UpdateFormLayout();
        }
    }

    public void LargeMediaQueryChange(bool matchesMediaQuery)
    {
        if (matchesMediaQuery)
        {
            WindowSize = DefaultWindowsSizes.Large;
            UpdateFormLayout();
        }
    }

    public void VeryLargeMediaQueryChange(bool matchesMediaQuery)
    {
        if (matchesMediaQuery)
        {
            WindowSize = DefaultWindowsSizes.Large;
            UpdateFormLayout();
        }
    }

    public TelerikPdfViewer PdfViewer { get; set; }
    byte[] PdfSource { get; set; }

    public async Task GetFile(string fileName)
    {
        var response = await new TestTransferManager().DownloadFile(fileName);

        // The manager returns the file as base64 text; malformed text makes FromBase64String throw
        // FormatException, which PdfShow catches.
        PdfSource = Convert.FromBase64String(response);
    }

    private async void PdfShow(string fileName)
    {
        try
        {
            // The overlay stays up for the download and is closed in finally whether it succeeds
            // or fails.
            this.ShowOverlay();
            await GetFile(fileName);
            pdfWindowVisible = true;
            // Re-renders the page after the await so the window appears.
            this.StateHasChanged();
        }
        catch (Exception)
        {
            // A failed download or malformed base64 text leaves the window hidden.
        }
        finally
        {
            this.CloseOverlay();
        }
    }

    public override void AddCommands()
    {
       
    }

    async Task OnPdfDownload(PdfViewerDownloadEventArgs args)
    {
        // Sets the file name used when the user downloads from the viewer.
        args.FileName = "PDF-Viewer-Download";
    }
}


/// <summary>
/// One grid row, holding a file name returned by the manager.
/// </summary>
public class Files
{
    public string FileName { get; set; } 
}
