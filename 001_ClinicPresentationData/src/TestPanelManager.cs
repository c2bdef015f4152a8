/*
 * Client-side wrapper for test panels that sends list, fetch, save and delete calls through
 * HttpRequestManager. Unlike the other managers, saving also carries lists of disease and test ids
 * to link to the panel, and on edit the lists of ids to unlink. The list read hits the view
 * endpoint, while fetch, save and delete hit the edit endpoint.
 */
using Clinic.Application.DTO.Edit.BloodType;
using FrameworkPresentation.Shared;
using Clinic.Presentation.Interface;
using Framework.Common;
using Clinic.Application.DTO.View.TestPanel;
using Newtonsoft.Json;
using System.Text;

namespace Clinic.Presentation.Data
{
    public class TestPanelManager : ITestPanelManager
    {


        private const string editTestPanelAddress = "api/Clinic/TestPanel";
        private const string viewTestPanelAddress = "api/Clinic/TestPanelView";




        public async Task<ServiceResult<List<GetAllTestPanelViewDTO>>> GetAllTestPanel(
       string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
        {
            // searchTerm and orderBy must not be null, since ToString runs on them before the
            // request is built; isAssending becomes "True" or "False".
            var model = new List<QueryParameter>() {
                    new QueryParameter("PageNumber" , pageNumber.ToString()) ,
                    new QueryParameter("PageSize" , pageSize.ToString()),
                    new QueryParameter("OrderBy" , orderBy.ToString()),
                    new QueryParameter("IsAssending" , isAssending.ToString()),
                    new QueryParameter("IdToFind" ,itemToFind.ToString()),
                    new QueryParameter("searchTerm" ,searchTerm.ToString()),

            };

            var result = await HttpRequestManager.Get<List<GetAllTestPanelViewDTO>>(viewTestPanelAddress, model, cancellationToken, String.Empty, false);

            if (result == null)
            {
                return null;
            }

            return result;
        }






        /// <summary>
        /// Unlike the other Get methods here, the cancellation token has no default and must be
        /// passed.
        /// </summary>
        public async Task<TestPanelDTO> Get(long id, CancellationToken cancellationToken)
        {
            var model = new List<QueryParameter>() {
                new QueryParameter("id" , id.ToString()) ,

            };

            var result = await HttpRequestManager.Get<TestPanelDTO>(editTestPanelAddress, model, cancellationToken, String.Empty, false);

            return result.Result;
        }


        public async Task<ServiceResult<IdResult>> CreateOrUpdate(
           TestPanelDTO TestPanel, List<long> NewDiseaseIds, List<long> NewTestIds, List<long> DeletedDiseaseIds, List<long> DeletedTestIds, FormState formState, CancellationToken cancellationToken)
        {

            // Body for a create: the panel plus the ids to link, with no deleted-id lists.
            object modelView = new { TestPanel = TestPanel, NewDiseaseIds = NewDiseaseIds, NewTestIds = NewTestIds };
            // Member names are taken from the variables, so the JSON keys are TestPanel,
            // NewDiseaseIds, DeletedDiseaseIds, NewTestIds and DeletedTestIds. Under default
            // settings a null list is written as null.
            object newModelView = new { TestPanel, NewDiseaseIds, DeletedDiseaseIds, NewTestIds, DeletedTestIds };
           
            // Edit serializes newModelView, with the deleted ids; any other state serializes
            // modelView.
            var testPanelHttpContent = new StringContent(
              JsonConvert.SerializeObject(formState == FormState.Edit ?
              newModelView : modelView), 
              Encoding.UTF8, "application/json");

            // The verb follows the same state test as the body: Edit gives PUT with newModelView,
            // and anything else gives POST with modelView.
            var result = await HttpRequestManager.PutPostQuery(formState == FormState.Edit ? RequestType.Put : RequestType.Post, editTestPanelAddress, testPanelHttpContent, cancellationToken);

            return result;

        }


        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            var model = new List<QueryParameter>() {
                new QueryParameter("IDs" , id.ToString()) ,


            };

            var result = await HttpRequestManager.Delete(editTestPanelAddress, model, cancellationToken);


            return result;
        }
    }
}
