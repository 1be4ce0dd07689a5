/*
 * Adds no members; it gives SalesQuotation a name under WebApi.Model.Sales.
 */
using Database.Model.Sales;

namespace WebApi.Model.Sales
{
    public class SalesQuotationModel : SalesQuotation
    {
    }
}
