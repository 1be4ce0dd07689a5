/*
 * A stock received document keyed by DocKey, with DocNo plus a cancelled flag and reason.
 */
namespace Database.Model.Inventory
{
    public class StockReceived
    {
        public int DocKey { get; set; }
        public string DocNo { get; set; }
        public bool IsCancelled { get; set; }
        public string CancelReason { get; set; }
    }
}
