/*
 * A POS payment method record with an integer Id and a Name.
 */
namespace Database.Model.POS
{
    public class POSPaymentMethod
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
