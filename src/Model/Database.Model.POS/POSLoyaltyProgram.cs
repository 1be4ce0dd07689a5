/*
 * A POS loyalty program record with an integer Id and a Name.
 */
namespace Database.Model.POS
{
    public class POSLoyaltyProgram
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
