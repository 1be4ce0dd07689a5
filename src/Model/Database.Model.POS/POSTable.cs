/*
 * A table with a Name, tied to its room by RoomId.
 */
namespace Database.Model.POS
{
    public class POSTable
    {
        public int Id { get; set; }
        public int RoomId { get; set; }
        public string Name { get; set; }
    }
}
