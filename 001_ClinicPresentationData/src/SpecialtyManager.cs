/*
 * Client-side wrapper that turns specialty list, fetch, save and delete calls into HTTP requests
 * through the static HttpRequestManager. The list read goes to the view endpoint, with paging and
 * sort values as query parameters. The single-item fetch, create, update and delete go to the edit
 * endpoint. The methods share no state beyond the two address constants, so they can be called in
 * any order.
 */
using FrameworkPresentation.Shared;
using Clinic.Presentation.Interface;
using Clinic.Application.DTO.View.Specialty;
using Framework.Common;
using Clinic.Application.DTO.Edit.Specialty;
using Newtonsoft.Json;

namespace Clinic.Presentation.Data
{
    public class SpecialtyManager : ISpecialtyManager
    {


        /// <summary>
        /// Edit endpoint used by Get, CreateOrUpdate and Delete; the list read uses the view
        /// endpoint below.
        /// </summary>
        private const string editSpecialtyAddress = "api/Clinic/Specialty";
        private const string viewSpecialtyAddress = "api/Clinic/SpecialtyView";

        /// <summary>
        /// orderBy and searchTerm must not be null, because ToString on them throws before any request is made.
        /// </summary>
        public async Task<ServiceResult<List<GetAllSpecialtyViewDTO>>> GetAllSpecialties(
       string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending, long itemToFind, CancellationToken cancellationToken = default)
        {
            // Each value becomes a string query parameter, and a bool gives "True" or "False". For
            // example, page 2 with size 10 gives the pairs PageNumber/"2" and PageSize/"10", and
            // itemToFind is sent under the key IdToFind.
            var model = new List<QueryParameter>() {
                    new QueryParameter("PageNumber" , pageNumber.ToString()) ,
                    new QueryParameter("PageSize" , pageSize.ToString()),
                    new QueryParameter("OrderBy" , orderBy.ToString()),
                    new QueryParameter("IsAssending" , isAssending.ToString()),
                    new QueryParameter("IdToFind" ,itemToFind.ToString()),
                    new QueryParameter("searchTerm" ,searchTerm.ToString()),

            };

            var result = await HttpRequestManager.Get<List<GetAllSpecialtyViewDTO>>(viewSpecialtyAddress, model, cancellationToken, String.Empty, false);

            if (result == null)
            {
                return null;
            }

            return result;
        }






        public async Task<SpecialtyDTO> Get(long id, CancellationToken cancellationToken = default)
        {
            var model = new List<QueryParameter>() {
                new QueryParameter("id" , id.ToString()) ,

            };

            var result = await HttpRequestManager.Get<SpecialtyDTO>(editSpecialtyAddress, model, cancellationToken, String.Empty, false);

            // Only the payload of the returned ServiceResult is handed back, so callers get the
            // DTO without its status wrapper.
            return result.Result;
        }


        public async Task<ServiceResult<IdResult>> CreateOrUpdate(
            SpecialtyDTO specialty, FormState formState, CancellationToken cancellationToken)
        {




            // The anonymous wrapper puts the DTO under a property named after the parameter, so
            // with default serializer settings the body is {"specialty": {...}}.
            HttpContent stringContent = new StringContent(
               JsonConvert.SerializeObject(new { specialty }),
              System.Text.Encoding.UTF8, "application/json");

            // FormState.Edit sends a PUT, and every other form state sends a POST to the same
            // address.
            var result = await HttpRequestManager.PutPostQuery(formState == FormState.Edit ? RequestType.Put : RequestType.Post, editSpecialtyAddress, stringContent, cancellationToken);

            return result;

        }


        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            // The single id is sent under the plural key IDs.
            var model = new List<QueryParameter>() {
                new QueryParameter("IDs" , id.ToString()) ,


            };

            var result = await HttpRequestManager.Delete(editSpecialtyAddress, model, cancellationToken);


            return result;
        }
    }
}
