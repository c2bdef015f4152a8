/*
 * Client-side wrapper for visits that maps list, fetch, save and delete calls onto HTTP requests
 * through HttpRequestManager. The list is filtered by an optional visit time id instead of a
 * search term and is read from the view endpoint. Fetch, save and delete use the edit endpoint.
 */
using Clinic.Application.DTO.Edit.BloodType;
using FrameworkPresentation.Shared;
using Clinic.Presentation.Interface;
using Framework.Common;
using Clinic.Application.DTO.View.Visit;
using Newtonsoft.Json;
using System.Text;

namespace Clinic.Presentation.Data
{
    public class VisitManager : IVisitManager
    {


        private const string editVisitAddress = "api/Clinic/Visit";
        private const string viewVisitAddress = "api/Clinic/VisitView";
      



        /// <summary>
        /// No parameter has a default, so callers must pass paging, sort, itemToFind and the token.
        /// orderBy must not be null, because ToString is called on it.
        /// </summary>
        public async Task<ServiceResult<List<GetAllVisitViewDTO>>> GetAllVisit(
        long? visitTimeId, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken)
        {
            var model = new List<QueryParameter>() {
                    new QueryParameter("PageNumber" , pageNumber.ToString()) ,
                    new QueryParameter("PageSize" , pageSize.ToString()),
                    new QueryParameter("OrderBy" , orderBy.ToString()),
                    new QueryParameter("IsAssending" , isAssending.ToString()),
                    new QueryParameter("IdToFind" ,itemToFind.ToString()),
                    new QueryParameter("visitTimeId" ,visitTimeId?.ToString()),
                    

            };

            var result = await HttpRequestManager.Get<List<GetAllVisitViewDTO>>(viewVisitAddress, model, cancellationToken, String.Empty, false);

            if (result == null)
            {
                return null;
            }

            return result;
        }






        public async Task<VisitDTO> Get(long id, CancellationToken cancellationToken = default)
        {
            var model = new List<QueryParameter>() {
                new QueryParameter("id" , id.ToString()) ,

            };

            var result = await HttpRequestManager.Get<VisitDTO>(editVisitAddress, model, cancellationToken, String.Empty, false);

            // Only the payload of the ServiceResult is returned.
            return result.Result;
        }


        public async Task<ServiceResult<IdResult>> CreateOrUpdate(
            Clinic.Application.DTO.Edit.BloodType.VisitDTO Visit, FormState formState, CancellationToken cancellationToken)
        {




            // Default serializer settings give the body {"Visit": {...}}, keyed by the parameter
            // name.
            HttpContent stringContent = new StringContent(
            JsonConvert.SerializeObject(new { Visit }), 
              Encoding.UTF8, "application/json");

            // FormState.Edit sends PUT, and any other state sends POST.
            var result = await HttpRequestManager.PutPostQuery(formState == FormState.Edit ? RequestType.Put : RequestType.Post, editVisitAddress, stringContent, cancellationToken);

            return result;

        }


        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            // The id is sent under the key IDs.
            var model = new List<QueryParameter>() {
                new QueryParameter("IDs" , id.ToString()) ,


            };

            var result = await HttpRequestManager.Delete(editVisitAddress, model, cancellationToken);

            
            return result;
        }
    }
}
