/*
 * Declares merchant, merchant-user, customer, customer-address and customer-bank operations, each
 * taking a token string except MerchantLogin, which takes a subdomain, email and password and
 * returns a string.
 */
using System.Threading.Tasks;
using Database.Model.Contact;
using Database.Repo.Model;
using Database.Model.System;
using Database.Model.POS;

namespace WebApi.Repo
{
    public interface IMerchantApiService
    {
        /// <summary>
        /// Declared void, so a caller cannot await completion or catch a failure through a returned
        /// task; the same holds for every void member here.
        /// </summary>
        void UpdateMerchant(Merchant merchant, string token);
        Task<Merchant> GetMerchantDetail(string token);
        Task<string> MerchantLogin(string subdomain, string email, string password);
        Task<MerchantUser> GetMerchantUserDetail(string token);
        void MerchantChangePassword(WebApi.Model.POS.MerchantUserChangePassword passwordInfo, string token);
        /// <summary>
        /// Paged listings take search text, page index and page size and return a
        /// PaginatedReponseModel of the database entity.
        /// </summary>
        Task<PaginatedReponseModel<MerchantUser>> GetMerchantUsers(string searchValue, int pageIndex, int pageSize, string token);
        Task<MerchantUser> GetMerchantUserById(int Id, string token);
        /// <summary>
        /// Returns a MerchantUser rather than a bool; what comes back for an unknown email is not
        /// fixed by this interface.
        /// </summary>
        Task<MerchantUser> CheckMerchantEmailIsExists(string Email, string token);
        Task<MerchantUser> AddMerchantUser(MerchantUser data, string token);
        void UpdateMerchantUser(MerchantUser data, string token);
        void DeleteMerchantUser(int Id, string token);

        /// <summary>
        /// Customer listing returns the database Customer, while single-customer reads and writes
        /// use WebApi.Model.POS.CustomerModel.
        /// </summary>
        Task<PaginatedReponseModel<Customer>> GetCustomers(string searchValue, int pageIndex, int pageSize, string token);
        Task<WebApi.Model.POS.CustomerModel> GetCustomerById(int Id, string token);
        Task<WebApi.Model.POS.CustomerModel> CheckCustomerEmailIsExists(string Email, string token);
        Task<WebApi.Model.POS.CustomerModel> AddCustomer(WebApi.Model.POS.CustomerModel data, string token);
        void UpdateCustomer(WebApi.Model.POS.CustomerModel data, string token);
        void DeleteCustomer(int Id, string token);

        /// <summary>
        /// Addresses and bank accounts are fetched and deleted by their own ids, not by customer
        /// id.
        /// </summary>
        Task<CustomerAddress> GetCustomerAddressById(int AddressId, string token);       
        Task<CustomerAddress> AddCustomerAddress(CustomerAddress data, string token);
        void UpdateCustomerAddress(CustomerAddress data, string token);
        void DeleteCustomerAddress(int AddressId, string token);

        Task<CustomerBank> GetCustomerBankById(int BankAccId, string token);        
        Task<CustomerBank> AddCustomerBank(CustomerBank data, string token);
        void UpdateCustomerBank(CustomerBank data, string token);
        void DeleteCustomerBank(int BankId, string token);
    }
}
