/*
 * Runs TestApi.Document over sales invoices, orders and quotations in turn, each with its own add,
 * get, update, cancel and paged-list calls. The first type is the model that add and get use, and
 * the second is the row of the paged list.
 */
using System.Threading.Tasks;
using Database.Model.Sales;
using WebApi.Model.Sales;
using Xunit;

namespace WebApi.Repo.Tests
{
    public class SalesTests
    {
        private readonly SalesApiService sales = new SalesApiService(TestApi.Executer());

        [Fact]
        public async Task InvoicesOrdersAndQuotationsAreKeptAndCancelled()
        {
            await TestApi.Document<SalesInvoiceModel, SalesInvoice>(sales.AddSalesInvoice, sales.GetSalesInvoiceById, sales.UpdateSalesInvoice,
                sales.CancelSalesInvoice, sales.GetSalesInvoices);
            await TestApi.Document<SalesOrderModel, SalesOrder>(sales.AddSalesOrder, sales.GetSalesOrderById, sales.UpdateSalesOrder,
                sales.CancelSalesOrder, sales.GetSalesOrders);
            await TestApi.Document<SalesQuotationModel, SalesQuotation>(sales.AddSalesQuotation, sales.GetSalesQuotationById, sales.UpdateSalesQuotation,
                sales.CancelSalesQuotation, sales.GetSalesQuotations);
        }
    }
}
