/*
 * Declares the HTTP calls the service classes make: each takes a path and a token, and GET and
 * POST return JSON-typed results.
 */
using System.Net.Http.Json;
using System.Threading.Tasks;
using Database.Repo.Model;

namespace WebApi.Repo.ApiClient
{
    public interface IWebApiExecuter
    {
        public string GetBaseUrl();
        Task<T> InvokeGet<T>(string uri, string token);
        Task<T> InvokePost<T>(string uri, string token,T obj);
        Task InvokePut<T>(string uri, string token,T obj);
        Task InvokeDelete(string uri, string token);
        Task<T> InvokeGetDataPage<T>(string uri, string token);
    }
}
