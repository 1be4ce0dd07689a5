/*
 * A customer's bank account, with bank name and account number, tied by CustomerId.
 */
namespace Database.Model.Contact
{
    public class CustomerBank
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public string BankName { get; set; }
        public string AccountNo { get; set; }
    }
}
