/*
 * A stock item record with an integer Id and a Name.
 */
namespace Database.Model.Inventory
{
    public class StockItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
