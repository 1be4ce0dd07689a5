/*
 * Calls the executer from TestApi.Executer() directly, by relative route and token. One test takes
 * a stock location through add, update, get, page and delete. It expects a failed call to throw
 * HttpRequestException carrying the server's reply text. The other test shares one executer across
 * parallel tasks that hold two users' tokens, and checks that each call answers for its own token.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Database.Model.Contact;
using Database.Model.Inventory;
using Database.Repo.Model;
using Xunit;

namespace WebApi.Repo.Tests
{
    public class ExecuterTests
    {
        [Fact]
        public async Task DirectCallsCarryTheTokenAndAFailureTheServerMessage()
        {
            var token = await TestApi.SignIn();
            var executer = TestApi.Executer();
            var tag = TestApi.Tag();
            // InvokePost returns the saved location, and the later routes put its Id in their
            // paths.
            var location = await executer.InvokePost("api/Stock/AddStockLocation", token, new StockLocation { Name = tag });
            location.Name = tag + " renamed";
            await executer.InvokePut("api/Stock/UpdateStockLocation", token, location);
            Assert.Equal(location.Name, (await executer.InvokeGet<StockLocation>("api/Stock/GetStockLocationById/" + location.Id, token)).Name);
            // The page route takes the search, the page index and the page size as path segments:
            // here the tag, page 1 and 10 per page.
            var page = await executer.InvokeGetDataPage<PaginatedReponseModel<StockLocation>>("api/Stock/GetStockLocationByPage/" + tag + "/1/10", token);
            Assert.Equal(location.Id, page.Items.Single().Id);
            await executer.InvokeDelete("api/Stock/DeleteStockLocationById/" + location.Id, token);
            // Deleting the same key a second time must fail, and the exception's Message is
            // expected to be the server's reply text.
            var error = await Assert.ThrowsAsync<HttpRequestException>(() => executer.InvokeDelete("api/Stock/DeleteStockLocationById/" + location.Id, token));
            Assert.Equal("No StockLocation has that key.", error.Message);
        }

        [Fact]
        public async Task ConcurrentCallsOnOneExecuterKeepEachCallersToken()
        {
            var token = await TestApi.SignIn();
            var executer = TestApi.Executer();
            var merchantApi = new MerchantApiService(executer);
            // A second merchant user is made with a known password so it can sign in for a token
            // of its own. The subdomain "demo" is assumed to be the merchant's.
            var other = await merchantApi.AddMerchantUser(new MerchantUser { Name = "Sam", Email = TestApi.Tag() + "@demo.test", Password = "pw" }, token);
            var otherToken = await merchantApi.MerchantLogin("demo", other.Email, "pw");
            var calls = Enumerable.Range(0, 4).Select(i => Task.Run(async () =>
            {
                var (email, callerToken) = i % 2 == 0 ? ("owner@demo.test", token) : (other.Email, otherToken);
                for (var n = 0; n < 1000; n++)
                {
                    // 4 tasks of 1000 calls make 4000 requests on one executer. If a call's token
                    // went out with another caller's request, the detail would come back with the
                    // other user's email and this assert would fail.
                    Assert.Equal(email, (await executer.InvokeGet<MerchantUser>("api/Merchant/GetMerchantUserDetail", callerToken)).Email);
                }
            }));
            await Task.WhenAll(calls);
        }
    }
}
