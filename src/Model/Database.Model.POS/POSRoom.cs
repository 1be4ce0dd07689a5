/*
 * A room with a Name, tied to its shop by ShopId.
 */
namespace Database.Model.POS
{
    public class POSRoom
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public string Name { get; set; }
    }
}
