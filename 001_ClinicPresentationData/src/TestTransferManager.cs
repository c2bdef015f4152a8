/*
 * Client-side reader for transferred test files. It lists the strings the view endpoint returns
 * for a national code and fetches a single file's content as a string. Both calls are GET requests
 * through HttpRequestManager and share no state.
 */
using Clinic.Presentation.Interface;
using FrameworkPresentation.Shared;
using Framework.Common;

namespace Clinic.Presentation.Data
{
    public class TestTransferManager
    {


        private const string editTestTransferAddress = "api/Clinic/TestTransferPanel";
        private const string viewTestTransferAddress = "api/Clinic/TestTransferPanelView";

        /// <summary>
        /// nationalCode must not be null, because ToString is called on it; the result wraps the
        /// list of strings from the view endpoint.
        /// </summary>
        public async Task<ServiceResult<List<string>>> GetFilesByNationalCode(string nationalCode, CancellationToken cancellationToken = default)
        {

            var model = new List<QueryParameter>() {
                new QueryParameter("nationalCode" , nationalCode.ToString()) ,

            };

            var result = await HttpRequestManager.Get<List<string>>(viewTestTransferAddress, model, cancellationToken, String.Empty, false);

            if (result == null)
            {
                return null;
            }

            return result;
        }

        public async Task<string> DownloadFile(string fileName, CancellationToken cancellationToken = default)
        {

            var model = new List<QueryParameter>() {
                new QueryParameter("fileName" , fileName.ToString())   ,

            };

            // The path is the view address with /DownloadFile appended, written out in full.
            // fileName must not be null, since ToString is called on it.
            var result = await HttpRequestManager.Get<string>($"api/Clinic/TestTransferPanelView/DownloadFile", model, cancellationToken, String.Empty, false);

            if (result == null)
            {
                return null;
            }

            return result.Result;
        }
    }
}
