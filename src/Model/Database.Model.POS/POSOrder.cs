/*
 * A POS order record with an integer Id and its OrderNo text.
 */
namespace Database.Model.POS
{
    public class POSOrder
    {
        public int Id { get; set; }
        public string OrderNo { get; set; }
    }
}
