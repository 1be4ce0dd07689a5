/*
 * A UOM category record with an integer Id and a Name.
 */
namespace Database.Model.Inventory
{
    public class UOMCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
