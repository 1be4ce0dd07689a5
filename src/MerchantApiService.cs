/*
 * Wraps the server's Merchant routes as typed calls: each method builds a relative route, passes
 * it with the caller's token to the injected IWebApiExecuter and returns whatever that executor
 * deserializes. The class keeps no state of its own besides the executor, so its methods can be
 * called in any order. Reads use InvokeGet, creations InvokePost, updates InvokePut and removals
 * InvokeDelete. Together they cover the merchant, its users, its customers and each customer's
 * addresses and bank records.
 */
using Database.Model.Contact;
using System;
using System.Threading.Tasks;
using WebApi.Repo;
using WebApi.Repo.ApiClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using WebApi.Model.POS;
using System.Text.Json;
using Database.Repo.Model;

namespace WebApi.Repo
{
    public class MerchantApiService : IMerchantApiService
    {
        /// <summary>
        /// This is the only field, and every request in the class goes through it, so base address,
        /// headers and error handling come from the executor.
        /// </summary>
        private readonly IWebApiExecuter webApiExecuter;

        public MerchantApiService(IWebApiExecuter webApiExecuter)
        {
            this.webApiExecuter = webApiExecuter;
        }

        /// <summary>
        /// The whole merchant object is sent with PUT; the method returns void, so the caller gets
        /// no task to await and no result back.
        /// </summary>
        public async void UpdateMerchant(Merchant merchant, string token)
        {
            await webApiExecuter.InvokePut<Merchant>("api/Merchant/UpdateMerchant", token, merchant);
        }

        public async Task<Merchant> GetMerchantDetail(string token)
        {
            return await webApiExecuter.InvokeGet<Merchant>("api/Merchant/GetMerchantDetail", token);
        }
        public async Task<String> MerchantLogin(string subdomain, string email, string password)
        {
            return await webApiExecuter.InvokeGet<String>($"api/Merchant/MerchantLogin/{Uri.EscapeDataString(subdomain)}/{Uri.EscapeDataString(email)}/{Uri.EscapeDataString(password)}", "");
        }
        public async Task<MerchantUser> GetMerchantUserDetail(string token)
        {
            return await webApiExecuter.InvokeGet<MerchantUser>("api/Merchant/GetMerchantUserDetail", token);
        }
        public async void MerchantChangePassword(MerchantUserChangePassword passwordInfo, string token)
        {
            await webApiExecuter.InvokePut("api/Merchant/MerchantChangePassword/", token, passwordInfo);
        }
        public async Task<PaginatedReponseModel<MerchantUser>> GetMerchantUsers(string searchValue, int pageIndex, int pageSize, string token)
        {
            // An empty or null search is replaced by a fixed placeholder so the route always keeps
            // its three segments; null, 2 and 10 produce
            // api/Merchant/GetMerchantUsers/blank_data_xxxx/2/10.
            if (string.IsNullOrEmpty(searchValue))
            {
                searchValue = "blank_data_xxxx";
            }
            // The page numbers are ints and go in unescaped, while the search text is escaped, so
            // "a b/c" is sent as a%20b%2Fc and stays one segment.
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<MerchantUser>>($"api/Merchant/GetMerchantUsers/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<MerchantUser> GetMerchantUserById(int Id,string token)
        {
            // The int id is appended as text: Id 42 gives api/Merchant/GetMerchantUserById/42.
            return await webApiExecuter.InvokeGet<MerchantUser>("api/Merchant/GetMerchantUserById/" + Id, token);
        }
        public async Task<MerchantUser> CheckMerchantEmailIsExists(string Email, string token)
        {
            // The email is escaped into one segment, and the caller receives whatever MerchantUser
            // the executor builds from the response for that email.
            return await webApiExecuter.InvokeGet<MerchantUser>("api/Merchant/CheckMerchantEmailIsExists/" + Uri.EscapeDataString(Email), token);
        }
        public async Task<MerchantUser> AddMerchantUser(MerchantUser data, string token)
        {
            // The result is the MerchantUser the executor reads from the response, not the object
            // passed in.
            return await webApiExecuter.InvokePost<MerchantUser>($"api/Merchant/AddMerchantUser", token, data);
        }
        public async void UpdateMerchantUser(MerchantUser data, string token)
        {
            await webApiExecuter.InvokePut("api/Merchant/UpdateMerchantUser", token, data);
        }
        public async void DeleteMerchantUser(int Id, string token)
        {
            await webApiExecuter.InvokeDelete($"api/Merchant/DeleteMerchantUser/" + Id, token);
        }
        public async Task<PaginatedReponseModel<Customer>> GetCustomers(string searchValue, int pageIndex, int pageSize, string token)
        {
            if (string.IsNullOrEmpty(searchValue))
            {
                // The placeholder and escaping rule is the same as in GetMerchantUsers, here
                // applied to the customer list, whose items are Customer while the single-record
                // calls use CustomerModel.
                searchValue = "blank_data_xxxx";
            }
            return await webApiExecuter.InvokeGet<PaginatedReponseModel<Customer>>($"api/Merchant/GetCustomers/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<CustomerModel> GetCustomerById(int Id, string token)
        {
            return await webApiExecuter.InvokeGet<CustomerModel>("api/Merchant/GetCustomerById/" + Id, token);
        }
        public async Task<CustomerModel> CheckCustomerEmailIsExists(string Email, string token)
        {
            return await webApiExecuter.InvokeGet<CustomerModel>("api/Merchant/CheckCustomerEmailIsExists/" + Uri.EscapeDataString(Email), token);
        }
        public async Task<CustomerModel> AddCustomer(CustomerModel data, string token)
        {
            return await webApiExecuter.InvokePost<CustomerModel>($"api/Merchant/AddCustomer", token, data);
        }
        public async void UpdateCustomer(CustomerModel data, string token)
        {
            await webApiExecuter.InvokePut("api/Merchant/UpdateCustomer", token, data);
        }
        public async void DeleteCustomer(int Id, string token)
        {
            await webApiExecuter.InvokeDelete($"api/Merchant/DeleteCustomer/" + Id, token);
        }

        public async Task<CustomerAddress> GetCustomerAddressById(int AddressId, string token)
        {
            // Addresses and bank records are addressed by their own ids, not by the customer's id.
            return await webApiExecuter.InvokeGet<CustomerAddress>("api/Merchant/GetCustomerAddressById/" + AddressId, token);
        }
        public async Task<CustomerAddress> AddCustomerAddress(CustomerAddress data, string token)
        {
            return await webApiExecuter.InvokePost<CustomerAddress>($"api/Merchant/AddCustomerAddress", token, data);
        }
        public async void UpdateCustomerAddress(CustomerAddress data, string token)
        {
            await webApiExecuter.InvokePut("api/Merchant/UpdateCustomerAddress", token, data);
        }
        public async void DeleteCustomerAddress(int AddressId, string token)
        {
            await webApiExecuter.InvokeDelete($"api/Merchant/DeleteCustomerAddress/" + AddressId, token);
        }


        public async Task<CustomerBank> GetCustomerBankById(int BankAccId, string token)
        {
            // Bank records follow the same get, add, update and delete pattern as addresses,
            // against their own routes.
            return await webApiExecuter.InvokeGet<CustomerBank>("api/Merchant/GetCustomerBankById/" + BankAccId, token);
        }
        public async Task<CustomerBank> AddCustomerBank(CustomerBank data, string token)
        {
            return await webApiExecuter.InvokePost<CustomerBank>($"api/Merchant/AddCustomerBank", token, data);
        }
        public async void UpdateCustomerBank(CustomerBank data, string token)
        {
            await webApiExecuter.InvokePut("api/Merchant/UpdateCustomerBank", token, data);
        }
        public async void DeleteCustomerBank(int BankId, string token)
        {
            await webApiExecuter.InvokeDelete($"api/Merchant/DeleteCustomerBank/" + BankId, token);
        }
    }
}
