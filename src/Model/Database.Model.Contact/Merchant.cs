/*
 * A merchant record: Id, display Name, and the Subdomain given at sign-in.
 */
namespace Database.Model.Contact
{
    public class Merchant
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Subdomain { get; set; }
    }
}
