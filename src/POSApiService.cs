/*
 * Maps the server's POSSales and POSOrder routes to typed calls for sessions, shops, rooms and
 * tables, payment methods, loyalty programs and orders. Most methods hand a relative route and
 * token to the injected IWebApiExecuter and return its deserialized result. The two order writes
 * and the receipt email instead create a short-lived HttpClient, wrap it in a new WebApiExecuter
 * built from the injected executor's base URL, and send and read the JSON themselves. Paged lists
 * share one rule: an empty search becomes a fixed placeholder segment, and the text is escaped
 * before it goes into the route.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebApi.Repo;
using WebApi.Repo.ApiClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using WebApi.Model.POS;
using System.Text.Json;
using Database.Model.Contact;
using Database.Model.POS;
using Database.Model.System;

namespace WebApi.Repo
{
    public class POSApiService : IPOSApiService
    {
        private readonly IWebApiExecuter webApiExecuter;

        public POSApiService(IWebApiExecuter webApiExecuter)
        {
            this.webApiExecuter = webApiExecuter;
        }
        // POSSession
        public async Task<Database.Repo.Model.PaginatedReponseModel<POSSession>> GetPOSSessions(string searchValue, int pageIndex, int pageSize, string token)
        {
            // Without the placeholder the route would contain an empty segment; with an empty
            // search, page 0 and size 20, the request goes to GetPOSSessions/blank_data_xxxx/0/20.
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<POSSession>>($"api/POSSales/GetPOSSessions/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<POSSession> AddPOSSession(POSSession data, string token)
        {
            return await webApiExecuter.InvokePost<POSSession>("api/POSSales/AddPOSSession", token, data);
        }
        public async void UpdatePOSSession(POSSession data, string token)
        {
            await webApiExecuter.InvokePut<POSSession>("api/POSSales/UpdatePOSSession", token, data);
        }

        // POSShopSetting
        public async Task<List<POSShop>> GetPOSes(string token)
        {
            return await webApiExecuter.InvokeGet<List<POSShop>>("api/POSSales/GetPOSes", token);
        }
        public async Task<POSShopModel> GetPOSById(int Id, string token)
        {
            return await webApiExecuter.InvokeGet<POSShopModel>("api/POSSales/GetPOSById/" + Id, token);
        }
        public async Task<POSShopModel> AddPOS(POSShopModel data, string token)
        {
            return await webApiExecuter.InvokePost<POSShopModel>($"api/POSSales/AddPOS", token, data);
        }

        public async void UpdatePOS(POSShopModel data, string token)
        {
            await webApiExecuter.InvokePut("api/POSSales/UpdatePOS", token, data);
        }
        /// <summary>
        /// Removal is sent as a PUT that carries the whole POSShop, not as a DELETE with an id.
        /// </summary>
        public async void DeletePOS(POSShop data, string token)
        {
            await webApiExecuter.InvokePut<POSShop>($"api/POSSales/DeletePOS", token, data);
        }

        // POSTables
        public async Task<List<POSRoom>> GetRooms(int shopId, string token)
        {
            // Rooms are fetched per shop id and tables per room id, so a caller walks shop, then
            // room, then table; GetPOSAllTables skips that walk.
            return await webApiExecuter.InvokeGet<List<POSRoom>>("api/POSSales/GetRooms/" + shopId, token);
        }
        public async Task<List<POSTable>> GetPOSTables(int roomId, string token)
        {
            // The method name says POSTables, but the route is GetTables.
            return await webApiExecuter.InvokeGet<List<POSTable>>("api/POSSales/GetTables/" + roomId, token);
        }
        public async Task<List<POSTable>> GetPOSAllTables(string token)
        {
            return await webApiExecuter.InvokeGet<List<POSTable>>("api/POSSales/GetAllTables", token);
        }
        public async Task<POSTable> AddPOSTable(POSTable data, string token)
        {
            return await webApiExecuter.InvokePost<POSTable>("api/POSSales/AddTable", token, data);
        }
        public async void UpdatePOSTable(POSTable data, string token)
        {
            await webApiExecuter.InvokePut<POSTable>("api/POSSales/UpdateTable", token, data);
        }
        public async void DeletePOSTable(int tableId, string token)
        {
            await webApiExecuter.InvokeDelete("api/POSSales/DeleteTable/" + tableId, token);
        }

        // POSPaymentMethod
        public async Task<List<POSPaymentMethod>> GetPaymentMethods(string token)
        {
            return await webApiExecuter.InvokeGet<List<POSPaymentMethod>>("api/POSSales/GetPaymentMethods", token);
        }

        public async Task<Database.Repo.Model.PaginatedReponseModel<POSPaymentMethod>> GetPaymentMethodsByPage(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            // This paged variant returns a PaginatedReponseModel, while GetPaymentMethods returns
            // the full list with no search.
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<POSPaymentMethod>>($"api/POSSales/GetPaymentMethodsByPage/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }

        public async Task<POSPaymentMethod> GetPaymentMethodById(int Id, string token)
        {
            return await webApiExecuter.InvokeGet<POSPaymentMethod>("api/POSSales/GetPaymentMethodById/" + Id, token);
        }
        public async Task<POSPaymentMethod> AddPaymentMethod(POSPaymentMethod data, string token)
        {
            return await webApiExecuter.InvokePost<POSPaymentMethod>($"api/POSSales/AddPaymentMethod", token, data);
        }

        public async void UpdatePaymentMethod(POSPaymentMethod data, string token)
        {
            await webApiExecuter.InvokePut("api/POSSales/UpdatePaymentMethod", token, data);
        }
        public async void DeletePaymentMethod(int Id, string token)
        {
            await webApiExecuter.InvokeDelete($"api/POSSales/DeletePaymentMethod/" + Id, token);
        }

        // POSLoyaltyProgram
        public async Task<Database.Repo.Model.PaginatedReponseModel<POSLoyaltyProgram>> GetLoyaltyProgramsByPage(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<POSLoyaltyProgram>>($"api/POSSales/GetLoyaltyProgramsByPage/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<LoyaltyProgramModel> GetLoyaltyProgramById(int Id, string token)
        {
            return await webApiExecuter.InvokeGet<LoyaltyProgramModel>("api/POSSales/GetLoyaltyProgramById/" + Id, token);
        }
        public async Task<LoyaltyProgramModel> AddLoyaltyProgram(LoyaltyProgramModel data, string token)
        {
            return await webApiExecuter.InvokePost<LoyaltyProgramModel>($"api/POSSales/AddLoyaltyProgram", token, data);
        }
        public async void UpdateLoyaltyProgram(LoyaltyProgramModel data, string token)
        {
            await webApiExecuter.InvokePut("api/POSSales/UpdateLoyaltyProgram", token, data);
        }
        public async void DeleteLoyaltyProgram(int Id, string token)
        {
            await webApiExecuter.InvokeDelete($"api/POSSales/DeleteLoyaltyProgram/" + Id, token);
        }

        // POSOrder
        public async Task<ResponseModel> AddPOSOrder(POSOrderModel data, string token)
        {
            // The client is disposed when the method returns, which is after the body has been
            // read below.
            using var client = new HttpClient();
            // The base URL is taken from the injected executor so that this request reaches the
            // same server as the other calls.
            var url = this.webApiExecuter.GetBaseUrl();
            // A new executor is built around this client so that HandleToken and HandleError work
            // on the client that actually sends the request.
            var api = new WebApiExecuter(url, client);
            // The token is handed over before the request is sent, because the token has to be in
            // place when the POST goes out.
            api.HandleToken(token);
            // Because this path is joined straight onto the base URL, it starts with a slash,
            // unlike the routes passed to InvokeGet.
            var response = await client.PostAsJsonAsync(url + "/api/POSOrder/AddPOSOrder", data);
            // HandleError is awaited before the body is read, so the response is checked before it
            // is deserialized.
            await api.HandleError(response);
            // The body is read as a ResponseModel rather than as the posted order.
            return await response.Content.ReadFromJsonAsync<ResponseModel>();

        }
        public async Task<ResponseModel> UpdatePOSOrder(POSOrderModel data, string token)
        {
            using var client = new HttpClient();
            var url = this.webApiExecuter.GetBaseUrl();
            var api = new WebApiExecuter(url, client);
            api.HandleToken(token);
            // The steps follow AddPOSOrder in the same order, but the order is sent with PUT to
            // UpdatePOSOrder.
            var response = await client.PutAsJsonAsync(url + "/api/POSOrder/UpdatePOSOrder", data);
            await api.HandleError(response);
            return await response.Content.ReadFromJsonAsync<ResponseModel>();
        }
        public async Task<POSOrderModel> GetPOSOrderById(int id, string token)
        {
            // Reading an order by id goes through the shared executor, unlike the two writes
            // above.
            return await webApiExecuter.InvokeGet<POSOrderModel>("api/POSOrder/GetPOSOrderById/" + id, token);
        }

        public async Task<Database.Repo.Model.PaginatedReponseModel<POSOrder>> GetPOSOrdersByPage(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            // The route is GetPOSOrders even though the method name is GetPOSOrdersByPage.
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<POSOrder>>($"api/POSOrder/GetPOSOrders/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<string> SendEmail(SendReceiptEmail emailInfo, string token)
        {
            // The email call uses the same fresh-client steps as the order writes, and its
            // response body is read as a single string.
            using var client = new HttpClient();
            var url = this.webApiExecuter.GetBaseUrl();
            var api = new WebApiExecuter(url, client);
            api.HandleToken(token);
            var response = await client.PostAsJsonAsync(url + "/api/POSOrder/SendEmail", emailInfo);
            await api.HandleError(response);
            return await response.Content.ReadFromJsonAsync<string>();

        }

    }
}
