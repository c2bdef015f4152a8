/*
 * Shows a paged, searchable list of test panels and opens TestPanelDetailPage in a popup for a
 * chosen item. GetData forwards the list's search, paging and sort arguments to TestPanelManager.
 * The other overrides set the popup width, the page title and which commands the list offers.
 */
#pragma warning disable CS8618
using Clinic.Application.DTO.View.TestPanel;
using Clinic.Presentation.Data;

using Framework.Common;
using Framework.Presentation.PWAComponents;
using Framework.Presentation.PWAComponents.Components;
using Framework.Presentation.PWAComponents.Command;
using Telerik.Blazor;
using Framework.Presentation.PWAComponents.Controls;
using Telerik.Blazor.Components;

namespace Clinic.PWA.Pages.TestPanels;

    public partial class TestPanelsListPage : BaseListComponent<GetAllTestPanelViewDTO>
    {
        #region ===[[ Common ]]===
        public TestPanelsListPage()
        {
        }

        /// <summary>
        /// Returning true makes the detail open as a popup, whose width is set in SetPopupSize.
        /// </summary>
        public override bool DetialIsPopup => true;

        public override void SetPopupSize()
        {
            // The width is assigned before the base call, so the base method sees the new value.
            PopupLargeWidth = "50%";
            base.SetPopupSize();
        }

        public override string GetPageTitle()
        {
            return "آزمایشات";
        }

        #endregion

        #region ===[[ Data ]]===

        public override async Task<ServiceResult<List<GetAllTestPanelViewDTO>>> GetData(string searchTerm, int pageNumber, int pageSize, string sortBy, bool isAssendinng, CancellationToken cancellationToken)
        {
            // The page number sent is CurrentPage, not the pageNumber argument. A null or empty
            // sortBy falls back to sorting by Code, and IdToFind is passed along with the query.
            return await new TestPanelManager().GetAllTestPanel(searchTerm, CurrentPage, pageSize, string.IsNullOrEmpty(sortBy) ? "Code" : sortBy, isAssendinng,IdToFind);
        }

        #endregion

        public override Type DetailComponentType { get; } = typeof(TestPanelDetailPage);

        #region ===[[ Commands ]]===
        public override void RegisterCommands()
        {
            // Only New and Edit are registered here, each under a fixed identifier string.
            RegisterCommand(NewCommand, "{20F7A365-5A6F-493C-8E9B-EEBC6D12BEC1}");
            RegisterCommand(EditCommand, "{62D9BA9E-391C-43F9-897D-1AEADB46EEB7}");
            base.RegisterCommands();
        }
        #endregion
    }
