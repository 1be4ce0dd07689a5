/*
 * Pairs a document key with the reason text for cancelling it.
 */
namespace WebApi.Model.POS
{
    public class CancelReasonModel
    {
        public int DocKey { get; set; }
        public string Reason { get; set; }
    }
}
