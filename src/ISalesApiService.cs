/*
 * Declares the same five operations for sales invoices, orders and quotations: a paged search
 * returning database entities, a read by document key and an add that both use the
 * WebApi.Model.Sales model, an update and a cancel.
 */
using System.Threading.Tasks;
using Database.Model.Contact;
using Database.Repo.Model;
using Database.Model.System;
using Database.Model.Sales;
using WebApi.Model.Sales;

namespace WebApi.Repo
{
    public interface ISalesApiService
    {
        Task<PaginatedReponseModel<SalesInvoice>> GetSalesInvoices(string searchValue, int pageIndex, int pageSize, string token);
        Task<SalesInvoiceModel> GetSalesInvoiceById(int docKey, string token);
        Task<SalesInvoiceModel> AddSalesInvoice(SalesInvoiceModel data, string token);
        /// <summary>
        /// Void, so the caller cannot await the update or catch its failure through a task.
        /// </summary>
        void UpdateSalesInvoice(SalesInvoiceModel data, string token);
        /// <summary>
        /// Documents are cancelled with a CancelReasonModel rather than deleted; none of the three
        /// kinds has a delete.
        /// </summary>
        void CancelSalesInvoice(WebApi.Model.POS.CancelReasonModel data, string token);

        Task<PaginatedReponseModel<SalesOrder>> GetSalesOrders(string searchValue, int pageIndex, int pageSize, string token);
        Task<SalesOrderModel> GetSalesOrderById(int docKey, string token);
        Task<SalesOrderModel> AddSalesOrder(SalesOrderModel data, string token);
        void UpdateSalesOrder(SalesOrderModel data, string token);
        void CancelSalesOrder(WebApi.Model.POS.CancelReasonModel data, string token);

        Task<PaginatedReponseModel<SalesQuotation>> GetSalesQuotations(string searchValue, int pageIndex, int pageSize, string token);
        Task<SalesQuotationModel> GetSalesQuotationById(int docKey, string token);
        Task<SalesQuotationModel> AddSalesQuotation(SalesQuotationModel data, string token);
        void UpdateSalesQuotation(SalesQuotationModel data, string token);
        void CancelSalesQuotation(WebApi.Model.POS.CancelReasonModel data, string token);
    }
}
