using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Database.Repo.Model;
using Microsoft.Extensions.Hosting;
using WebApi.Model.POS;
using WebApi.Repo.ApiClient;
using Xunit;

namespace WebApi.Repo.Tests
{
    /// <summary>
    /// Starts the stand-in of stubs/WebApi once for all tests, on a free 127.0.0.1 port, and holds
    /// what the tests share.
    /// </summary>
    public static class TestApi
    {
        public static readonly string Url = Start();

        public static WebApiExecuter Executer()
        {
            return new WebApiExecuter(Url, new HttpClient());
        }

        public static Task<string> SignIn()
        {
            return new MerchantApiService(Executer()).MerchantLogin("demo", "owner@demo.test", "secret");
        }

        /// <summary>
        /// A name of the test's own, so that it finds its own records among those of other tests.
        /// </summary>
        public static string Tag()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>
        /// The void members return before the server is done: waits a few seconds at most for it.
        /// </summary>
        public static async Task Eventually(Func<Task<bool>> done)
        {
            var until = DateTime.UtcNow.AddSeconds(5);
            while (!await done())
            {
                Assert.True(DateTime.UtcNow < until, "The change did not reach the server in time.");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// The job of a record with an Id and a Name: add, get, update, find by search and delete.
        /// </summary>
        public static async Task NamedRecord<T, TRow>(Func<T, string, Task<T>> add, Func<int, string, Task<T>> get, Action<T, string> update,
            Action<T, string> delete, Func<string, int, int, string, Task<PaginatedReponseModel<TRow>>> list) where T : new()
        {
            var token = await SignIn();
            var tag = Tag();
            dynamic draft = new T();
            draft.Name = tag;
            T saved = await add((T)draft, token);
            dynamic record = saved;
            Assert.Equal(tag, (string)((dynamic)await get((int)record.Id, token)).Name);
            record.Name = tag + " renamed";
            update(saved, token);
            await Eventually(async () => (await list(tag + " renamed", 1, 10, token)).TotalCount == 1);
            if (delete != null)
            {
                delete(saved, token);
                await Eventually(async () => (await list(tag, 1, 10, token)).TotalCount == 0);
            }
        }

        /// <summary>
        /// The job of a document with a DocKey: add, get, update, find by search and cancel with a reason.
        /// </summary>
        public static async Task Document<T, TRow>(Func<T, string, Task<T>> add, Func<int, string, Task<T>> get, Action<T, string> update,
            Action<CancelReasonModel, string> cancel, Func<string, int, int, string, Task<PaginatedReponseModel<TRow>>> list) where T : new()
        {
            var token = await SignIn();
            var tag = Tag();
            dynamic draft = new T();
            draft.DocNo = tag;
            T saved = await add((T)draft, token);
            dynamic document = saved;
            int key = document.DocKey;
            Assert.Equal(tag, (string)((dynamic)await get(key, token)).DocNo);
            document.DocNo = tag + "-2";
            update(saved, token);
            await Eventually(async () => (await list(tag + "-2", 1, 10, token)).TotalCount == 1);
            cancel(new CancelReasonModel { DocKey = key, Reason = "entered twice" }, token);
            await Eventually(async () => (string)((dynamic)await get(key, token)).CancelReason == "entered twice");
            Assert.True((bool)((dynamic)await get(key, token)).IsCancelled);
        }

        private static string Start()
        {
            var app = WebApi.Stub.Program.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            app.Start();
            return app.Urls.First();
        }
    }
}
