/*
 * Tests POSApiService against the shared test server: sessions, shops with their rooms, tables by
 * room, payment methods, loyalty programs, orders and receipt emails. Records with an Id and a
 * Name go through TestApi.NamedRecord. The other tests make their calls by hand. Each record
 * carries a fresh tag, so a search for the tag finds only that test's records.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Database.Model.POS;
using WebApi.Model.POS;
using Xunit;

namespace WebApi.Repo.Tests
{
    public class POSTests
    {
        /// <summary>
        /// A new service per test instance, on its own executer.
        /// </summary>
        private readonly POSApiService pos = new POSApiService(TestApi.Executer());

        [Fact]
        public async Task SessionsAreOpenedListedAndClosed()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            var session = await pos.AddPOSSession(new POSSession { Name = tag }, token);
            session.IsClosed = true;
            pos.UpdatePOSSession(session, token);
            // Single fails if the tag matches no session or more than one, so exactly this session
            // must come back closed.
            await TestApi.Eventually(async () => (await pos.GetPOSSessions(tag, 1, 10, token)).Items.Single().IsClosed);
        }

        [Fact]
        public async Task ShopsAreKeptWithTheirRoomsAndDeleted()
        {
            var token = await TestApi.SignIn();
            // The room is sent nested in the shop and must be stored along with it.
            var shop = await pos.AddPOS(new POSShopModel { Name = TestApi.Tag(), Rooms = new List<POSRoom> { new POSRoom { Name = "Hall" } } }, token);
            Assert.Equal("Hall", (await pos.GetPOSById(shop.Id, token)).Rooms.Single().Name);
            shop.Name += " renamed";
            pos.UpdatePOS(shop, token);
            await TestApi.Eventually(async () => (await pos.GetPOSes(token)).Any(s => s.Name == shop.Name));
            // DeletePOS takes the whole shop; the poll waits until no listed shop has its Id.
            pos.DeletePOS(shop, token);
            await TestApi.Eventually(async () => (await pos.GetPOSes(token)).All(s => s.Id != shop.Id));
        }

        [Fact]
        public async Task TablesAreKeptByRoom()
        {
            var token = await TestApi.SignIn();
            var shop = await pos.AddPOS(new POSShopModel { Name = TestApi.Tag(), Rooms = new List<POSRoom> { new POSRoom { Name = "Hall" } } }, token);
            // The new shop's only room supplies the RoomId that the table needs.
            var room = (await pos.GetRooms(shop.Id, token)).Single();
            var table = await pos.AddPOSTable(new POSTable { RoomId = room.Id, Name = "T1" }, token);
            // The room's table list must hold just the table added to it.
            Assert.Equal(table.Id, (await pos.GetPOSTables(room.Id, token)).Single().Id);
            table.Name = "T2";
            pos.UpdatePOSTable(table, token);
            // GetPOSAllTables lists tables across all rooms; it must show the new name for this
            // table's Id.
            await TestApi.Eventually(async () => (await pos.GetPOSAllTables(token)).Any(t => t.Id == table.Id && t.Name == "T2"));
            pos.DeletePOSTable(table.Id, token);
            // Once the table is deleted, its room has no tables left.
            await TestApi.Eventually(async () => (await pos.GetPOSTables(room.Id, token)).Count == 0);
        }

        [Fact]
        public async Task PaymentMethodsAreKept()
        {
            // The delete call takes an Id, so a lambda adapts it to the record-and-token shape
            // that NamedRecord calls.
            await TestApi.NamedRecord<POSPaymentMethod, POSPaymentMethod>(pos.AddPaymentMethod, pos.GetPaymentMethodById, pos.UpdatePaymentMethod,
                (m, t) => pos.DeletePaymentMethod(m.Id, t), pos.GetPaymentMethodsByPage);
            var token = await TestApi.SignIn();
            var method = await pos.AddPaymentMethod(new POSPaymentMethod { Name = TestApi.Tag() }, token);
            // Besides the paged search, the plain list must also hold the new method.
            Assert.Contains(await pos.GetPaymentMethods(token), m => m.Id == method.Id);
        }

        [Fact]
        public async Task LoyaltyProgramsAreKept()
        {
            // LoyaltyProgramModel is what add and get use; POSLoyaltyProgram is the row type of
            // the paged list.
            await TestApi.NamedRecord<LoyaltyProgramModel, POSLoyaltyProgram>(pos.AddLoyaltyProgram, pos.GetLoyaltyProgramById, pos.UpdateLoyaltyProgram,
                (p, t) => pos.DeleteLoyaltyProgram(p.Id, t), pos.GetLoyaltyProgramsByPage);
        }

        [Fact]
        public async Task OrdersAreSavedAndListed()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            var added = await pos.AddPOSOrder(new POSOrderModel { OrderNo = tag }, token);
            Assert.Equal(tag, (await pos.GetPOSOrderById(added.Id, token)).OrderNo);
            // UpdatePOSOrder is awaited and returns the order, so the search below reads it
            // without polling.
            var updated = await pos.UpdatePOSOrder(new POSOrderModel { Id = added.Id, OrderNo = tag + "-2" }, token);
            Assert.Equal(added.Id, updated.Id);
            Assert.Equal(added.Id, (await pos.GetPOSOrdersByPage(tag + "-2", 1, 10, token)).Items.Single().Id);
        }

        [Fact]
        public async Task ReceiptIsSentForAnOrder()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            var order = await pos.AddPOSOrder(new POSOrderModel { OrderNo = tag }, token);
            // SendEmail returns text; it must name both the order number and the address it was
            // sent to.
            var sent = await pos.SendEmail(new SendReceiptEmail { OrderId = order.Id, Email = "ann@shop.test" }, token);
            Assert.Contains(tag, sent);
            Assert.Contains("ann@shop.test", sent);
        }

        [Fact]
        public async Task AFailedPostCarriesTheServerMessage()
        {
            var token = await TestApi.SignIn();
            // OrderId -1 matches no order, so the post fails.
            var error = await Assert.ThrowsAsync<HttpRequestException>(() => pos.SendEmail(new SendReceiptEmail { OrderId = -1, Email = "ann@shop.test" }, token));
            // The exception message must be the server's own message word for word.
            Assert.Equal("No POSOrder has that key.", error.Message);
        }
    }
}
