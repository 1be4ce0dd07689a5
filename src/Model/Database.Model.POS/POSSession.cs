/*
 * A POS session with an Id, a Name and an IsClosed flag.
 */
namespace Database.Model.POS
{
    public class POSSession
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsClosed { get; set; }
    }
}
