/*
 * A POS product category record with an integer Id and a Name.
 */
namespace Database.Model.POS
{
    public class POSProductCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
