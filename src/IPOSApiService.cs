/*
 * Declares point-of-sale operations for sessions, shops, rooms and tables, payment methods,
 * loyalty programs, orders and receipt email, each taking a token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Database.Model.POS;
using Database.Repo.Model;


namespace WebApi.Repo
{
    public interface IPOSApiService
    {
        /// <summary>
        /// Sessions can be listed, added and updated but are not fetched singly or deleted through
        /// this interface.
        /// </summary>
        Task<PaginatedReponseModel<POSSession>> GetPOSSessions(string searchValue, int pageIndex, int pageSize, string token);
        Task<POSSession> AddPOSSession(POSSession data, string token);
        void UpdatePOSSession(POSSession data, string token);

        /// <summary>
        /// Unlike the other listings, shops come back as a full List with no search or paging.
        /// </summary>
        Task<List<POSShop>> GetPOSes(string token);
        Task<WebApi.Model.POS.POSShopModel> GetPOSById(int Id, string token);
        Task<WebApi.Model.POS.POSShopModel> AddPOS(WebApi.Model.POS.POSShopModel data, string token);
        void UpdatePOS(WebApi.Model.POS.POSShopModel data, string token);
        /// <summary>
        /// Takes the whole shop object rather than an id, unlike the table, payment-method and
        /// loyalty-program deletes.
        /// </summary>
        void DeletePOS(Database.Model.POS.POSShop data, string token);

        /// <summary>
        /// Rooms are looked up by shop id and tables by room id; GetPOSAllTables applies neither
        /// filter.
        /// </summary>
        Task<List<POSRoom>> GetRooms(int shopId, string token);
        Task<List<POSTable>> GetPOSTables(int roomId, string token);
        Task<List<POSTable>> GetPOSAllTables(string token);
        Task<POSTable> AddPOSTable(POSTable data, string token);
        void UpdatePOSTable(POSTable data, string token);
        void DeletePOSTable(int tableId, string token);
        
        Task<PaginatedReponseModel<POSPaymentMethod>> GetPaymentMethodsByPage(string searchValue, int pageIndex, int pageSize, string token);
        Task<POSPaymentMethod> GetPaymentMethodById(int Id, string token);
        Task<POSPaymentMethod> AddPaymentMethod(POSPaymentMethod data, string token);
        void UpdatePaymentMethod(POSPaymentMethod data, string token);
        void DeletePaymentMethod(int Id, string token);

        Task<PaginatedReponseModel<POSLoyaltyProgram>> GetLoyaltyProgramsByPage(string searchValue, int pageIndex, int pageSize, string token);
        Task<WebApi.Model.POS.LoyaltyProgramModel> GetLoyaltyProgramById(int Id, string token);
        Task<WebApi.Model.POS.LoyaltyProgramModel> AddLoyaltyProgram(WebApi.Model.POS.LoyaltyProgramModel data, string token);
        void UpdateLoyaltyProgram(WebApi.Model.POS.LoyaltyProgramModel data, string token);
        void DeleteLoyaltyProgram(int Id, string token);

        /// <summary>
        /// Add and update return a ResponseModel instead of the order, while GetPOSOrderById
        /// returns the full POSOrderModel.
        /// </summary>
        Task<WebApi.Model.POS.ResponseModel> AddPOSOrder(WebApi.Model.POS.POSOrderModel data, string token);
        Task<WebApi.Model.POS.ResponseModel> UpdatePOSOrder(WebApi.Model.POS.POSOrderModel data, string token);
        Task<WebApi.Model.POS.POSOrderModel> GetPOSOrderById(int id, string token);

        Task<PaginatedReponseModel<POSOrder>> GetPOSOrdersByPage(string searchValue, int pageIndex, int pageSize, string token);
       
        /// <summary>
        /// Returns a plain string rather than a typed model.
        /// </summary>
        Task<string> SendEmail(WebApi.Model.POS.SendReceiptEmail emailInfo, string token);
    }
}
