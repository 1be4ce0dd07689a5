/*
 * A system module record with an integer Id and a Name.
 */
namespace Database.Model.System
{
    public class SystemModule
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
