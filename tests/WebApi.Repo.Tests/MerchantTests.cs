/*
 * Tests the merchant calls against the server that TestApi starts: sign-in, token checks, the
 * merchant account, password change, merchant users and navigation. Each test signs in and passes
 * the token to every call. Tagged names keep its records apart from those of other tests. Calls
 * that return nothing to await are checked by polling with TestApi.Eventually until the server
 * shows the change.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Database.Model.Contact;
using WebApi.Model.POS;
using Xunit;

namespace WebApi.Repo.Tests
{
    public class MerchantTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own executer and
        /// HttpClient.
        /// </summary>
        private readonly MerchantApiService merchantApi = new MerchantApiService(TestApi.Executer());

        [Fact]
        public async Task SignInGivesTheTokenAndRefusesAWrongPassword()
        {
            var token = await merchantApi.MerchantLogin("demo", "owner@demo.test", "secret");
            Assert.Equal("owner@demo.test", (await merchantApi.GetMerchantUserDetail(token)).Email);
            // A refused sign-in comes back as an HttpRequestException, not as an empty token.
            await Assert.ThrowsAsync<HttpRequestException>(() => merchantApi.MerchantLogin("demo", "owner@demo.test", "wrong"));
        }

        [Fact]
        public async Task ACallWithoutTheTokenIsRefused()
        {
            // The same call succeeds with a real token first, so the refusal below comes only from
            // the empty token.
            await merchantApi.GetMerchantDetail(await TestApi.SignIn());
            await Assert.ThrowsAsync<HttpRequestException>(() => merchantApi.GetMerchantDetail(""));
        }

        [Fact]
        public async Task MerchantAccountIsReadAndUpdated()
        {
            var token = await TestApi.SignIn();
            var merchant = await merchantApi.GetMerchantDetail(token);
            Assert.Equal("demo", merchant.Subdomain);
            // A fresh tag as the name means the poll below can only pass once this particular
            // update has been stored.
            merchant.Name = TestApi.Tag();
            merchantApi.UpdateMerchant(merchant, token);
            await TestApi.Eventually(async () => (await merchantApi.GetMerchantDetail(token)).Name == merchant.Name);
            // Renaming the merchant must leave the signed-in user's own name, Owner, untouched.
            Assert.Equal("Owner", (await merchantApi.GetMerchantUserDetail(token)).Name);
        }

        [Fact]
        public async Task ChangedPasswordIsTakenAtTheNextSignIn()
        {
            var token = await TestApi.SignIn();
            // A tagged email keeps the new user unique, so signing in below reaches this user and
            // no other.
            var user = await merchantApi.AddMerchantUser(new MerchantUser { Name = "Pat", Email = TestApi.Tag() + "@demo.test", Password = "old" }, token);
            var userToken = await merchantApi.MerchantLogin("demo", user.Email, "old");
            merchantApi.MerchantChangePassword(new MerchantUserChangePassword { OldPassword = "old", NewPassword = "new" }, userToken);
            // Polls with the owner's token until the stored Password reads the new value, then
            // proves it works at sign-in.
            await TestApi.Eventually(async () => (await merchantApi.GetMerchantUserById(user.Id, token)).Password == "new");
            Assert.NotEmpty(await merchantApi.MerchantLogin("demo", user.Email, "new"));
        }

        [Fact]
        public async Task MerchantUsersAreAddedFoundUpdatedAndDeleted()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            var user = await merchantApi.AddMerchantUser(new MerchantUser { Name = tag, Email = tag + "@demo.test", Password = "pw" }, token);
            Assert.Equal(tag, (await merchantApi.GetMerchantUserById(user.Id, token)).Name);
            // The email lookup must return the very user just added.
            Assert.Equal(user.Id, (await merchantApi.CheckMerchantEmailIsExists(user.Email, token)).Id);
            user.Name = tag + " renamed";
            merchantApi.UpdateMerchantUser(user, token);
            // The renamed, tagged name matches exactly one user once the update has landed.
            await TestApi.Eventually(async () => (await merchantApi.GetMerchantUsers(user.Name, 1, 10, token)).TotalCount == 1);
            merchantApi.DeleteMerchantUser(user.Id, token);
            // After the delete, the email lookup returns null instead of a user.
            await TestApi.Eventually(async () => await merchantApi.CheckMerchantEmailIsExists(user.Email, token) == null);
        }

        [Fact]
        public async Task NavigationListsModulesMenusAndTheirSubMenus()
        {
            var token = await TestApi.SignIn();
            var system = new MerchantSystemService(TestApi.Executer());
            // The demo merchant is expected to have exactly three modules.
            Assert.Equal(3, (await system.GetMerchantModules(token)).Count());
            var menus = await system.GetMerchantMenu(token);
            var subMenus = await system.GetMerchantSubMenu(token);
            // Top-level menus have ParentId 0, and every sub-menu must point at one of them.
            Assert.All(menus, m => Assert.Equal(0, m.ParentId));
            Assert.NotEmpty(subMenus);
            Assert.All(subMenus, s => Assert.Contains(menus, m => m.Id == s.ParentId));
        }
    }
}
