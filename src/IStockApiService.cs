/*
 * Declares the stock operations that StockApiService implements: product items, POS product
 * categories, UOM categories, stock adjustments, stock receipts and stock locations. Each group
 * has a paged search taking search text, page index and page size, a read by id, an add and an
 * update. The groups differ in how records are removed: a delete by id, a delete taking the whole
 * object, a cancel, or no removal member at all.
 */
using Database.Model.Inventory;
using Database.Repo.Model;
using System.Threading.Tasks;
using Database.Model.POS;


namespace WebApi.Repo
{
    public interface IStockApiService
    {
        Task<PaginatedReponseModel<StockItem>> GetProductItems(string searchValue, int pageIndex, int pageSize, string token);
        Task<StockItem> GetProductItemById(int productId, string token);
        Task<StockItem> AddProductItem(StockItem stock, string token);
        /// <summary>
        /// Product items have no delete or cancel member.
        /// </summary>
        void UpdateProductItem(StockItem stock, string token);

        Task<POSProductCategory> GetPOSProductCategoryById(int categoryId, string token);
        Task<POSProductCategory> AddPOSProductCategory(POSProductCategory category, string token);
        void UpdatePOSProductCategory(POSProductCategory category, string token);
        /// <summary>
        /// Removal takes the whole category object; StockApiService sends it as a PUT.
        /// </summary>
        void DeletePOSCategory(POSProductCategory category, string token);
        /// <summary>
        /// StockApiService routes this listing to the POSSales controller, not Stock.
        /// </summary>
        Task<PaginatedReponseModel<POSProductCategory>> GetPOSCategories(string searchValue, int pageIndex, int pageSize, string token);


        Task<PaginatedReponseModel<UOMCategory>> GetUOMCategoryByPage(string searchValue, int pageIndex, int pageSize, string token);
        Task<WebApi.Model.POS.UOMCategoryModel> GetUOMCategoryById(int categoryId, string token);
        Task<WebApi.Model.POS.UOMCategoryModel> AddUOMCategory(WebApi.Model.POS.UOMCategoryModel category, string token);
        void UpdateUOMCategory(WebApi.Model.POS.UOMCategoryModel category, string token);
        /// <summary>
        /// Removed by id; StockApiService sends an HTTP DELETE.
        /// </summary>
        void DeleteUOMCategoryById(int CategoryId, string token);

        /// <summary>
        /// isCancelled comes after token here, and StockApiService appends it as the last path
        /// segment.
        /// </summary>
        Task<PaginatedReponseModel<StockAdjustment>> GetStockAdjustmentByPage(string searchValue, int pageIndex, int pageSize, string token, int isCancelled);
        Task<WebApi.Model.POS.StockAdjustmentModel> GetStockAdjustmentById(int docKey, string token);
        Task<WebApi.Model.POS.StockAdjustmentModel> AddStockAdjustment(WebApi.Model.POS.StockAdjustmentModel model, string token);
        void UpdateStockAdjustment(WebApi.Model.POS.StockAdjustmentModel model, string token);

        /// <summary>
        /// Adjustments and receipts are cancelled with a CancelReasonModel rather than deleted.
        /// </summary>
        void CancelStockAdjustment(WebApi.Model.POS.CancelReasonModel model, string token);

        Task<PaginatedReponseModel<StockReceived>> GetStockReceivedByPage(string searchValue, int pageIndex, int pageSize, string token, int isCancelled);
        Task<WebApi.Model.POS.StockReceivedModel> GetStockReceivedById(int docKey, string token);
        Task<WebApi.Model.POS.StockReceivedModel> AddStockReceived(WebApi.Model.POS.StockReceivedModel model, string token);
        void CancelStockReceived(WebApi.Model.POS.CancelReasonModel model, string token);
        void UpdateStockReceived(WebApi.Model.POS.StockReceivedModel model, string token);

        Task<PaginatedReponseModel<StockLocation>> GetStockLocationByPage(string searchValue, int pageIndex, int pageSize, string token);
        Task<StockLocation> GetStockLocationById(int Id, string token);
        Task<StockLocation> AddStockLocation(StockLocation model, string token);
        void UpdateStockLocation(StockLocation model, string token);
        /// <summary>
        /// Locations, like UOM categories, are deleted by id.
        /// </summary>
        void DeleteStockLocationById(int Id, string token);



        



    }
}
