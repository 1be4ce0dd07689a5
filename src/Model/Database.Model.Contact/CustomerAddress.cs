/*
 * One address text of a customer, tied to that customer by CustomerId.
 */
namespace Database.Model.Contact
{
    public class CustomerAddress
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public string Address { get; set; }
    }
}
