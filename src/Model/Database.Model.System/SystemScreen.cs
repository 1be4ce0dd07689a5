/*
 * A screen record tied to a module by ModuleId, with a ParentId and a Name.
 */
namespace Database.Model.System
{
    public class SystemScreen
    {
        public int Id { get; set; }
        public int ModuleId { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
    }
}
