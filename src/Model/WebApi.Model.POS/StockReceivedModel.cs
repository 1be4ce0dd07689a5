/*
 * Adds no members; it gives StockReceived a name under WebApi.Model.POS.
 */
using Database.Model.Inventory;

namespace WebApi.Model.POS
{
    public class StockReceivedModel : StockReceived
    {
    }
}
