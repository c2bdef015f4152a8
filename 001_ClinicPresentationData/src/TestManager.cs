/*
 * Client-side wrapper for tests that maps list, fetch, save and delete calls onto HTTP requests
 * via HttpRequestManager. The list read targets the view endpoint and everything else the edit
 * endpoint, with no state shared between calls.
 */
using Clinic.Application.DTO.Edit.BloodType;
using FrameworkPresentation.Shared;
using Clinic.Presentation.Interface;
using Framework.Common;
using Clinic.Application.DTO.View.Test;
using Newtonsoft.Json;
using System.Text;

namespace Clinic.Presentation.Data
{
    public class TestManager : ITestManager
    {


        private const string editTestAddress = "api/Clinic/Test";
        private const string viewTestAddress = "api/Clinic/TestView";

        /// <summary>
        /// isAssending defaults to true and itemToFind to 0, so callers may pass only search,
        /// paging and sort values. searchTerm and orderBy must not be null, because ToString is
        /// called on them before any request is made.
        /// </summary>
        public async Task<ServiceResult<List<GetAllTestViewDTO>>> GetAllTest(
       string searchTerm, int pageNumber, int pageSize, string orderBy, bool isAssending = true, long itemToFind = 0, CancellationToken cancellationToken = default)
        {
            var model = new List<QueryParameter>() {
                    new QueryParameter("PageNumber" , pageNumber.ToString()) ,
                    new QueryParameter("PageSize" , pageSize.ToString()),
                    new QueryParameter("OrderBy" , orderBy.ToString()),
                    new QueryParameter("IsAssending" , isAssending.ToString()),
                    new QueryParameter("IdToFind" ,itemToFind.ToString()),
                    new QueryParameter("searchTerm" ,searchTerm.ToString()),

            };

            var result = await HttpRequestManager.Get<List<GetAllTestViewDTO>>(viewTestAddress, model, cancellationToken, String.Empty, false);

            if (result == null)
            {
                return null;
            }

            return result;
        }






        public async Task<TestDTO> Get(long id, CancellationToken cancellationToken = default)
        {
            var model = new List<QueryParameter>() {
                new QueryParameter("id" , id.ToString()) ,

            };

            var result = await HttpRequestManager.Get<TestDTO>(editTestAddress, model, cancellationToken, String.Empty, false);

            // Returns just the payload from the ServiceResult.
            return result.Result;
        }


        public async Task<ServiceResult<IdResult>> CreateOrUpdate(
            Clinic.Application.DTO.Edit.BloodType.TestDTO Test, FormState formState, CancellationToken cancellationToken)
        {




            // With default serializer settings the DTO is wrapped as {"Test": {...}}, with the key
            // taken from the parameter name.
            HttpContent stringContent = new StringContent(
              JsonConvert.SerializeObject(new { Test }),
              Encoding.UTF8, "application/json");

            // Edit maps to PUT, and any other form state to POST.
            var result = await HttpRequestManager.PutPostQuery(formState == FormState.Edit ? RequestType.Put : RequestType.Post, editTestAddress, stringContent, cancellationToken);

            return result;

        }


        public async Task<ServiceResult<BoolResult>> Delete(long id, CancellationToken cancellationToken)
        {
            // The id is sent under the key IDs.
            var model = new List<QueryParameter>() {
                new QueryParameter("IDs" , id.ToString()) ,


            };

            var result = await HttpRequestManager.Delete(editTestAddress, model, cancellationToken);


            return result;
        }
    }
}
