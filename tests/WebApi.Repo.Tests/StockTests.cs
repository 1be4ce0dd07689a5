/*
 * Tests StockApiService against the shared test server: stock items, POS product categories, units
 * of measure, locations, adjustments and goods received. Named records go through
 * TestApi.NamedRecord and documents go through TestApi.Document. Other tests check the open and
 * cancelled adjustment lists and searches holding special characters.
 */
using System.Linq;
using System.Threading.Tasks;
using Database.Model.Inventory;
using Database.Model.POS;
using WebApi.Model.POS;
using Xunit;

namespace WebApi.Repo.Tests
{
    public class StockTests
    {
        /// <summary>
        /// A new service per test instance, on its own executer.
        /// </summary>
        private readonly StockApiService stock = new StockApiService(TestApi.Executer());

        [Fact]
        public async Task StockItemsAreKept()
        {
            // A null delete makes NamedRecord skip the delete step, so the stock item is left in
            // place.
            await TestApi.NamedRecord<StockItem, StockItem>(stock.AddProductItem, stock.GetProductItemById, stock.UpdateProductItem, null, stock.GetProductItems);
        }

        [Fact]
        public async Task POSProductCategoriesAreKept()
        {
            // DeletePOSCategory already takes the record and a token, so it is passed as it is,
            // with no lambda.
            await TestApi.NamedRecord<POSProductCategory, POSProductCategory>(stock.AddPOSProductCategory, stock.GetPOSProductCategoryById,
                stock.UpdatePOSProductCategory, stock.DeletePOSCategory, stock.GetPOSCategories);
        }

        [Fact]
        public async Task UnitsOfMeasureAreKept()
        {
            // The delete call takes an Id, so a lambda adapts it to the record-and-token shape.
            await TestApi.NamedRecord<UOMCategoryModel, UOMCategory>(stock.AddUOMCategory, stock.GetUOMCategoryById, stock.UpdateUOMCategory,
                (c, t) => stock.DeleteUOMCategoryById(c.Id, t), stock.GetUOMCategoryByPage);
        }

        [Fact]
        public async Task StockLocationsAreKept()
        {
            await TestApi.NamedRecord<StockLocation, StockLocation>(stock.AddStockLocation, stock.GetStockLocationById, stock.UpdateStockLocation,
                (l, t) => stock.DeleteStockLocationById(l.Id, t), stock.GetStockLocationByPage);
        }

        [Fact]
        public async Task StockAdjustmentsAreKeptAndCancelled()
        {
            // The paged call takes a fifth argument; passing 0 selects the open documents, the
            // ones Document searches before it cancels.
            await TestApi.Document<StockAdjustmentModel, StockAdjustment>(stock.AddStockAdjustment, stock.GetStockAdjustmentById, stock.UpdateStockAdjustment,
                stock.CancelStockAdjustment, (s, i, n, t) => stock.GetStockAdjustmentByPage(s, i, n, t, 0));
        }

        [Fact]
        public async Task StockReceivedIsKeptAndCancelled()
        {
            await TestApi.Document<StockReceivedModel, StockReceived>(stock.AddStockReceived, stock.GetStockReceivedById, stock.UpdateStockReceived,
                stock.CancelStockReceived, (s, i, n, t) => stock.GetStockReceivedByPage(s, i, n, t, 0));
        }

        [Fact]
        public async Task AdjustmentListsKeepTheCancelledApartFromTheOpen()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            var open = await stock.AddStockAdjustment(new StockAdjustmentModel { DocNo = tag + " open" }, token);
            // Both DocNos hold the tag, so one search finds both documents.
            var cancelled = await stock.AddStockAdjustment(new StockAdjustmentModel { DocNo = tag + " cancelled" }, token);
            stock.CancelStockAdjustment(new CancelReasonModel { DocKey = cancelled.DocKey, Reason = "entered twice" }, token);
            // With 1 the list must hold exactly the cancelled document's DocKey, and nothing else.
            await TestApi.Eventually(async () => (await stock.GetStockAdjustmentByPage(tag, 1, 10, token, 1)).Items.Select(d => d.DocKey).SequenceEqual(new[] { cancelled.DocKey }));
            // With 0 only the open document remains.
            Assert.Equal(open.DocKey, (await stock.GetStockAdjustmentByPage(tag, 1, 10, token, 0)).Items.Single().DocKey);
        }

        [Fact]
        public async Task StockSearchesMayHoldASlashOrAHash()
        {
            var token = await TestApi.SignIn();
            var tag = TestApi.Tag();
            // A slash and a hash carry meaning inside a URL; search text holding them must still
            // find the record.
            var item = await stock.AddProductItem(new StockItem { Name = "Pipe 1/2 inch " + tag }, token);
            var shelf = await stock.AddStockLocation(new StockLocation { Name = "Shelf #3 " + tag }, token);
            // A page size of 100000 keeps the new record on the first page, however many others
            // also match.
            Assert.Contains((await stock.GetProductItems("1/2", 1, 100000, token)).Items, i => i.Id == item.Id);
            Assert.Contains((await stock.GetStockLocationByPage("#3", 1, 100000, token)).Items, l => l.Id == shelf.Id);
        }
    }
}
