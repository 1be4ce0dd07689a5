/*
 * Adds no members; it gives SalesOrder a name under WebApi.Model.Sales.
 */
using Database.Model.Sales;

namespace WebApi.Model.Sales
{
    public class SalesOrderModel : SalesOrder
    {
    }
}
