/*
 * Implements the stock operations as calls through the injected IWebApiExecuter, each method
 * making one HTTP request to a fixed route. Reads use GET with ids or paging values as path
 * segments, and adds POST the object and return the deserialized response body as the same type.
 * Updates, cancels and category deletion PUT an object, while UOM category and location deletes
 * send DELETE with the id. The token passes straight through to the executer, and the class keeps
 * no state besides it.
 */
using Database.Model.Inventory;
using System;
using Database.Repo.Model;
using System.Threading.Tasks;
using WebApi.Repo.ApiClient;
using WebApi.Model.POS;
using Database.Model.POS;

namespace WebApi.Repo
{

    public class StockApiService: IStockApiService
    {
        /// <summary>
        /// The only field; every method forwards to it exactly once.
        /// </summary>
        private readonly IWebApiExecuter webApiExecuter;
        public StockApiService(IWebApiExecuter webApiExecuter)
        {
         
            this.webApiExecuter = webApiExecuter;
        }

        public async Task<PaginatedReponseModel<StockItem>> GetProductItems(string searchValue, int pageIndex, int pageSize, string token)
        {

            // Null or empty search text is replaced with a fixed placeholder so the route keeps
            // its segment count; without it, "" with 2 and 20 would give
            // "api/Stock/GetProductItems//2/20".
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }
            // Arguments become path segments in this order, e.g. "shoe", 2, 20 gives
            // "api/Stock/GetProductItems/shoe/2/20"; searchValue is URL-escaped, so a '/' or
            // '?' in it stays inside its segment.
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<StockItem>>($"api/Stock/GetProductItems/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }

        public async Task<StockItem> GetProductItemById(int productId, string token)
        {
            // The id becomes the final path segment, e.g. 42 gives
            // "api/Stock/GetProductItemById/42"; a failure status throws HttpRequestException from
            // InvokeGet.
            return await webApiExecuter.InvokeGet<StockItem>("api/Stock/GetProductItemById/" + productId.ToString(), token);
        }

        public async Task<StockItem> AddProductItem(StockItem stock, string token)
        {
            // InvokePost sends stock as JSON and returns the response body as a StockItem; a
            // failure throws HttpRequestException carrying the response body.
            return await webApiExecuter.InvokePost<StockItem>("api/Stock/AddProductItem", token, stock);
        }

        /// <summary>
        /// async void: the caller regains control at the first await and cannot wait for the PUT,
        /// and an exception from InvokePut is rethrown on the captured synchronization context
        /// instead of reaching the caller; every other void method here behaves the same way.
        /// </summary>
        public async void UpdateProductItem(StockItem stock, string token)
        {
            await webApiExecuter.InvokePut<StockItem>("api/Stock/UpdateProductItem", token, stock);
        }

        public async Task<POSProductCategory> AddPOSProductCategory(POSProductCategory category, string token)
        {
            return await webApiExecuter.InvokePost<POSProductCategory>("api/Stock/AddPOSCategory", token, category);
        }

        public async void UpdatePOSProductCategory(POSProductCategory category, string token)
        {
            await webApiExecuter.InvokePut<POSProductCategory>("api/Stock/UpdatePOSCategory", token, category);
        }

        public async void DeletePOSCategory(POSProductCategory category, string token)
        {
            // Deletion goes out as a PUT of the full category to a delete route, not as an HTTP
            // DELETE by id like the UOM category and location deletes.
            await webApiExecuter.InvokePut<POSProductCategory>("api/Stock/DeletePOSCategory", token, category);
        }

        public async Task<PaginatedReponseModel<POSProductCategory>> GetPOSCategories(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }

            // This listing uses the api/POSSales controller and a GetPOSProductCategories route,
            // while the other category calls use api/Stock.
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<POSProductCategory>>($"api/POSSales/GetPOSProductCategories/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}",token);
        }
        public async Task<POSProductCategory> GetPOSProductCategoryById(int categoryId, string token)
        {
            // The route is named GetPOSCategoryById, not after this method.
            return await webApiExecuter.InvokeGet<POSProductCategory>("api/Stock/GetPOSCategoryById/" + categoryId.ToString(), token);
        }

        public async Task<PaginatedReponseModel<UOMCategory>> GetUOMCategoryByPage(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }

            return await webApiExecuter.InvokeGet<PaginatedReponseModel<UOMCategory>>($"api/Stock/GetUOMCategoryByPage/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<UOMCategoryModel> GetUOMCategoryById(int categoryId, string token)
        {
            return await webApiExecuter.InvokeGet<UOMCategoryModel>("api/Stock/GetUOMCategoryById/" + categoryId.ToString(), token);
        }

        public async Task<UOMCategoryModel> AddUOMCategory(UOMCategoryModel category, string token)
        {
            return await webApiExecuter.InvokePost<UOMCategoryModel>("api/Stock/AddUOMCategory", token, category);
        }

        public async void UpdateUOMCategory(UOMCategoryModel category, string token)
        {
            await webApiExecuter.InvokePut<UOMCategoryModel>("api/Stock/UpdateUOMCategory", token, category);
        }

        public async void DeleteUOMCategoryById(int CategoryId, string token)
        {
            // Sent as an HTTP DELETE with the id in the path; InvokeDelete throws with the
            // response body on failure.
            await webApiExecuter.InvokeDelete("api/Stock/DeleteUOMCategoryById/" + CategoryId.ToString(), token);
        }



        public async Task<PaginatedReponseModel<StockAdjustment>> GetStockAdjustmentByPage(string searchValue, int pageIndex, int pageSize, string token, int isCancelled)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }

            // isCancelled is appended as a fourth segment, e.g. null, 1, 10, 0 gives
            // "api/Stock/GetStockAdjustmentByPage/blank_data_xxxx/1/10/0".
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<StockAdjustment>>($"api/Stock/GetStockAdjustmentByPage/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}/{isCancelled}", token);
        }
        public async Task<StockAdjustmentModel> GetStockAdjustmentById(int docKey, string token)
        {
            return await webApiExecuter.InvokeGet<StockAdjustmentModel>("api/Stock/GetStockAdjustmentById/" + docKey.ToString(), token);
        }

        public async Task<StockAdjustmentModel> AddStockAdjustment(StockAdjustmentModel model, string token)
        {
            return await webApiExecuter.InvokePost<StockAdjustmentModel>("api/Stock/AddStockAdjustment", token, model);
        }

        public async void UpdateStockAdjustment(StockAdjustmentModel model, string token)
        {
            await webApiExecuter.InvokePut<StockAdjustmentModel>("api/Stock/UpdateStockAdjustment", token, model);
        }

        public async void CancelStockAdjustment(CancelReasonModel model, string token)
        {
            // The PUT body is the CancelReasonModel, not the adjustment itself.
            await webApiExecuter.InvokePut<CancelReasonModel>("api/Stock/CancelStockAdjustment", token, model);
        }

        public async Task<PaginatedReponseModel<StockReceived>> GetStockReceivedByPage(string searchValue, int pageIndex, int pageSize, string token, int isCancelled)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }

            // Same four-segment route shape as GetStockAdjustmentByPage, with isCancelled last.
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<StockReceived>>($"api/Stock/GetStockReceivedByPage/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}/{isCancelled}", token);
        }
        public async Task<StockReceivedModel> GetStockReceivedById(int docKey, string token)
        {
            return await webApiExecuter.InvokeGet<StockReceivedModel>("api/Stock/GetStockReceivedById/" + docKey.ToString(), token);
        }

        public async Task<StockReceivedModel> AddStockReceived(StockReceivedModel model, string token)
        {
            return await webApiExecuter.InvokePost<StockReceivedModel>("api/Stock/AddStockReceived", token, model);
        }

        public async void UpdateStockReceived(StockReceivedModel model, string token)
        {
            await webApiExecuter.InvokePut<StockReceivedModel>("api/Stock/UpdateStockReceived", token, model);
        }

        public async void CancelStockReceived(CancelReasonModel model, string token)
        {
            // As with CancelStockAdjustment, the body is the CancelReasonModel.
            await webApiExecuter.InvokePut<CancelReasonModel>("api/Stock/CancelStockReceived", token, model);
        }

        public async Task<PaginatedReponseModel<StockLocation>> GetStockLocationByPage(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }
            // Three segments only; locations take no isCancelled value.
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<StockLocation>>($"api/Stock/GetStockLocationByPage/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<StockLocation> GetStockLocationById(int Id, string token)
        {
            return await webApiExecuter.InvokeGet<StockLocation>("api/Stock/GetStockLocationById/" + Id.ToString(), token);
        }

        public async Task<StockLocation> AddStockLocation(StockLocation model, string token)
        {
            return await webApiExecuter.InvokePost<StockLocation>("api/Stock/AddStockLocation", token, model);
        }

        public async void UpdateStockLocation(StockLocation model, string token)
        {
            await webApiExecuter.InvokePut<StockLocation>("api/Stock/UpdateStockLocation", token, model);
        }
        public async void DeleteStockLocationById(int Id, string token)
        {
            // Sent as an HTTP DELETE by id, like DeleteUOMCategoryById.
            await webApiExecuter.InvokeDelete("api/Stock/DeleteStockLocationById/" + Id.ToString(), token);
        }
    }
}
