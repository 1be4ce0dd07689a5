/*
 * A customer record: an integer Id, with Name and Email text.
 */
namespace Database.Model.Contact
{
    public class Customer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }
}
