/*
 * Pairs an order's Id with the email address for its receipt.
 */
namespace WebApi.Model.POS
{
    public class SendReceiptEmail
    {
        public int OrderId { get; set; }
        public string Email { get; set; }
    }
}
