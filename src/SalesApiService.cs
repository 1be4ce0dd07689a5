/*
 * Sends sales invoices, orders and quotations to the server's Sales routes through the injected
 * IWebApiExecuter, and each document type has the same five calls. A paged list uses a placeholder
 * for an empty search, a by-key read returns the full model, an add posts the model and returns
 * the executor's result, an update puts it, and a cancel puts a CancelReasonModel. The class keeps
 * no state besides the executor, and the token is passed into every call.
 */
using Database.Model.Sales;
using System;
using System.Threading.Tasks;
using WebApi.Model.POS;
using WebApi.Model.Sales;
using WebApi.Repo;
using WebApi.Repo.ApiClient;

namespace WebApi.Repo
{
    public class SalesApiService : ISalesApiService
    {
        private readonly IWebApiExecuter webApiExecuter;
        public SalesApiService(IWebApiExecuter webApiExecuter)
        {
            this.webApiExecuter = webApiExecuter;
        }

        public async Task<Database.Repo.Model.PaginatedReponseModel<SalesInvoice>> GetSalesInvoices(string searchValue, int pageIndex, int pageSize, string token)
        {
            // An empty or null search becomes the placeholder before escaping, so the route always
            // has search, page and size segments.
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<SalesInvoice>>($"api/Sales/GetSalesInvoices/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }

        public async Task<SalesInvoiceModel> GetSalesInvoiceById(int docKey, string token)
        {
            // The int docKey is appended as text: docKey 7 gives api/Sales/GetSalesInvoiceById/7.
            return await webApiExecuter.InvokeGet<SalesInvoiceModel>("api/Sales/GetSalesInvoiceById/" + docKey, token);
        }

        public async Task<SalesInvoiceModel> AddSalesInvoice(SalesInvoiceModel data, string token)
        {
            // The caller receives the SalesInvoiceModel the executor reads from the response, not
            // the object passed in.
            return await webApiExecuter.InvokePost<SalesInvoiceModel>("api/Sales/AddSalesInvoice", token, data);
        }

        public async void UpdateSalesInvoice(SalesInvoiceModel data, string token)
        {
            await webApiExecuter.InvokePut<SalesInvoiceModel>("api/Sales/UpdateSalesInvoice", token, data);
        }
        public async void CancelSalesInvoice(CancelReasonModel data, string token)
        {
            // Cancelling sends a CancelReasonModel with PUT rather than the invoice itself; the
            // orders and quotations below do the same.
            await webApiExecuter.InvokePut<CancelReasonModel>("api/Sales/CancelSalesInvoice", token, data);
        }

        //SalesOrder
        public async Task<Database.Repo.Model.PaginatedReponseModel<SalesOrder>> GetSalesOrders(string searchValue, int pageIndex, int pageSize, string token)
        {
            // Sales orders use the same placeholder rule, routes and method shapes as invoices.
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<SalesOrder>>($"api/Sales/GetSalesOrders/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }

        public async Task<SalesOrderModel> GetSalesOrderById(int docKey, string token)
        {
            return await webApiExecuter.InvokeGet<SalesOrderModel>("api/Sales/GetSalesOrderById/" + docKey, token);
        }

        public async Task<SalesOrderModel> AddSalesOrder(SalesOrderModel data, string token)
        {
            return await webApiExecuter.InvokePost<SalesOrderModel>("api/Sales/AddSalesOrder", token, data);
        }

        public async void UpdateSalesOrder(SalesOrderModel data, string token)
        {
            await webApiExecuter.InvokePut<SalesOrderModel>("api/Sales/UpdateSalesOrder", token, data);
        }
        public async void CancelSalesOrder(CancelReasonModel data, string token)
        {
            await webApiExecuter.InvokePut<CancelReasonModel>("api/Sales/CancelSalesOrder", token, data);
        }

        //SalesQuotation
        public async Task<Database.Repo.Model.PaginatedReponseModel<SalesQuotation>> GetSalesQuotations(string searchValue, int pageIndex, int pageSize, string token)
        {
            // Quotations follow the same pattern again, against the GetSalesQuotations and related
            // routes.
            if (string.IsNullOrEmpty(searchValue))
                searchValue = "blank_data_xxxx";
            return await webApiExecuter.InvokeGet<Database.Repo.Model.PaginatedReponseModel<SalesQuotation>>($"api/Sales/GetSalesQuotations/{Uri.EscapeDataString(searchValue)}/{pageIndex}/{pageSize}", token);
        }
        public async Task<SalesQuotationModel> GetSalesQuotationById(int docKey, string token)
        {
            return await webApiExecuter.InvokeGet<SalesQuotationModel>("api/Sales/GetSalesQuotationById/" + docKey, token);
        }

        public async Task<SalesQuotationModel> AddSalesQuotation(SalesQuotationModel data, string token)
        {
            return await webApiExecuter.InvokePost<SalesQuotationModel>("api/Sales/AddSalesQuotation", token, data);
        }

        public async void UpdateSalesQuotation(SalesQuotationModel data, string token)
        {
            await webApiExecuter.InvokePut<SalesQuotationModel>("api/Sales/UpdateSalesQuotation", token, data);
        }
        public async void CancelSalesQuotation(CancelReasonModel data, string token)
        {
            await webApiExecuter.InvokePut<CancelReasonModel>("api/Sales/CancelSalesQuotation", token, data);
        }
    }
}
