/*
 * Checks the customer calls of MerchantApiService end to end. Each test signs in through TestApi,
 * adds its own customers named with TestApi.Tag(), and reads them back through the service. The
 * counts it asserts assume that no other customer matches that tag. Every update and delete here
 * is called without await, so its effect is checked through TestApi.Eventually. A customer read by
 * id is expected to carry its addresses and banks as lists.
 */
using System.Linq;
using System.Threading.Tasks;
using Database.Model.Contact;
using WebApi.Model.POS;
using Xunit;

namespace WebApi.Repo.Tests
{
    public class CustomerTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own service
        /// and executer.
        /// </summary>
        private readonly MerchantApiService merchantApi = new MerchantApiService(TestApi.Executer());

        [Fact]
        public async Task CustomersAreAddedFoundUpdatedAndDeleted()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            // The email is built from the tag so that the email lookup below can find exactly this
            // customer.
            var customer = await merchantApi.AddCustomer(new CustomerModel { Name = tag, Email = tag + "@shop.test" }, token);
            Assert.Equal(tag, (await merchantApi.GetCustomerById(customer.Id, token)).Name);
            // The email lookup is expected to return the customer just added, matched by Id.
            Assert.Equal(customer.Id, (await merchantApi.CheckCustomerEmailIsExists(customer.Email, token)).Id);
            customer.Name = tag + " renamed";
            merchantApi.UpdateCustomer(customer, token);
            // The rename must make the search find exactly one customer.
            await TestApi.Eventually(async () => (await merchantApi.GetCustomers(customer.Name, 1, 10, token)).TotalCount == 1);
            merchantApi.DeleteCustomer(customer.Id, token);
            // After the delete, the email lookup is expected to give null rather than throw.
            await TestApi.Eventually(async () => await merchantApi.CheckCustomerEmailIsExists(customer.Email, token) == null);
        }

        [Fact]
        public async Task AddressesAreKeptAndComeWithTheirCustomer()
        {
            var token = await TestApi.SignIn();
            var customer = await merchantApi.AddCustomer(new CustomerModel { Name = TestApi.Tag() }, token);
            // The address is linked to its customer only through CustomerId.
            var address = await merchantApi.AddCustomerAddress(new CustomerAddress { CustomerId = customer.Id, Address = "1 Main St" }, token);
            Assert.Equal("1 Main St", (await merchantApi.GetCustomerAddressById(address.Id, token)).Address);
            address.Address = "2 Main St";
            merchantApi.UpdateCustomerAddress(address, token);
            // Reading the customer must show the updated address in Addresses, and Single also
            // requires it to be the only one.
            await TestApi.Eventually(async () => (await merchantApi.GetCustomerById(customer.Id, token)).Addresses.Single().Address == "2 Main St");
            merchantApi.DeleteCustomerAddress(address.Id, token);
            // Count is called on Addresses, so once its only address is deleted the customer must
            // still come back with an empty list, not null.
            await TestApi.Eventually(async () => (await merchantApi.GetCustomerById(customer.Id, token)).Addresses.Count == 0);
        }

        [Fact]
        public async Task BankAccountsAreKeptAndComeWithTheirCustomer()
        {
            var token = await TestApi.SignIn();
            var customer = await merchantApi.AddCustomer(new CustomerModel { Name = TestApi.Tag() }, token);
            var bank = await merchantApi.AddCustomerBank(new CustomerBank { CustomerId = customer.Id, BankName = "First Bank", AccountNo = "001" }, token);
            Assert.Equal("001", (await merchantApi.GetCustomerBankById(bank.Id, token)).AccountNo);
            bank.AccountNo = "002";
            merchantApi.UpdateCustomerBank(bank, token);
            // As with addresses, the customer read back must carry exactly one bank, holding the
            // new account number.
            await TestApi.Eventually(async () => (await merchantApi.GetCustomerById(customer.Id, token)).Banks.Single().AccountNo == "002");
            merchantApi.DeleteCustomerBank(bank.Id, token);
            await TestApi.Eventually(async () => (await merchantApi.GetCustomerById(customer.Id, token)).Banks.Count == 0);
        }

        [Fact]
        public async Task SearchKeepsItsMatchesInPagesAndAnEmptyOneListsAll()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            // Each name puts a '/' and a space before the tag, so any search that contains them
            // must come through the call unchanged.
            foreach (var name in new[] { "A/1 ", "B/2 ", "C/3 " })
            {
                await merchantApi.AddCustomer(new CustomerModel { Name = name + tag }, token);
            }
            // With three matches and a page size of 2, page 1 must hold A and B in the order they
            // were added, and TotalCount must still count all 3.
            var first = await merchantApi.GetCustomers(tag, 1, 2, token);
            Assert.Equal(3, first.TotalCount);
            Assert.Equal(new[] { "A/1 " + tag, "B/2 " + tag }, first.Items.Select(c => c.Name));
            // Page 2 at size 2 skips the first two matches and holds only C.
            Assert.Equal("C/3 " + tag, (await merchantApi.GetCustomers(tag, 2, 2, token)).Items.Single().Name);
            // Searching one full name, slash and space included, must find just that customer.
            Assert.Equal("B/2 " + tag, (await merchantApi.GetCustomers("B/2 " + tag, 1, 10, token)).Items.Single().Name);
            // An empty search is expected to list every customer. A page size of 100000 fits them
            // all on page 1 while fewer exist, and only the three tagged ones are counted because
            // other tests add customers too.
            Assert.Equal(3, (await merchantApi.GetCustomers("", 1, 100000, token)).Items.Count(c => c.Name.EndsWith(tag)));
        }
    }
}
