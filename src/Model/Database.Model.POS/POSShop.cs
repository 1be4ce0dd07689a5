/*
 * A POS shop with an integer Id and a Name; POSShopModel adds its rooms.
 */
namespace Database.Model.POS
{
    public class POSShop
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
