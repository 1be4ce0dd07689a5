/*
 * A stock location record with an integer Id and a Name.
 */
namespace Database.Model.Inventory
{
    public class StockLocation
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
