/*
 * Sends JSON HTTP requests to a fixed base URL over a supplied HttpClient, implementing
 * IWebApiExecuter. Each Invoke method builds its request through Send, which joins the path to the
 * base URL and puts the token header on that request alone, then checks the status and reads JSON.
 * POST, PUT and DELETE failures go through HandleError, which throws HttpRequestException with the
 * response body as its message, while GET failures throw from EnsureSuccessStatusCode. HandleToken
 * works apart from these and edits the client's shared default headers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;


namespace WebApi.Repo.ApiClient
{
    public class WebApiExecuter : IWebApiExecuter
    {
        /// <summary>
        /// GetUrl puts exactly one '/' between this and the path, so a value already ending in '/'
        /// yields a doubled slash.
        /// </summary>
        private readonly string baseUrl;
        /// <summary>
        /// Supplied by the caller and changed here: the constructor clears its default headers and
        /// HandleToken may add a default token header, affecting every request sent through this
        /// client.
        /// </summary>
        private readonly HttpClient httpClient;

        /// <summary>
        /// The HttpClient's default headers are wiped and then rebuilt here. The token header goes
        /// on each request, so callers with different tokens can share this client instance.
        /// </summary>
        public WebApiExecuter(string baseUrl, HttpClient httpClient)
        {
            this.baseUrl = baseUrl;
            this.httpClient = httpClient;

            httpClient.DefaultRequestHeaders.Clear();
            // Every request asks for JSON, which is the format the ReadFromJson calls expect.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

        }

        public string GetBaseUrl()
        {
            return this.baseUrl;
        }

        /// <summary>
        /// EnsureSuccessStatusCode throws on a non-success status before the body is read, so GET
        /// failures do not carry the server's message.
        /// </summary>
        public async Task<T> InvokeGet<T>(string uri, string token)
        {
            var response = await Send(HttpMethod.Get, uri, token, null);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }

        /// <summary>
        /// Same steps as InvokeGet; only the name differs.
        /// </summary>
        public async Task<T> InvokeGetDataPage<T>(string uri, string token)
        {
            var response = await Send(HttpMethod.Get, uri, token, null);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }

        public async Task<T> InvokePost<T>(string uri, string token, T obj)
        {
            // JsonContent.Create serializes obj as the body, and the response body is read back as
            // the same type T.
            var response = await Send(HttpMethod.Post, uri, token, JsonContent.Create(obj));

            // Throws with the body text on a failure status, so ReadFromJsonAsync runs only after
            // a success status.
            await HandleError(response);

            return await response.Content.ReadFromJsonAsync<T>();
        }

        public async Task InvokePut<T>(string uri, string token, T obj)
        {
            var response = await Send(HttpMethod.Put, uri, token, JsonContent.Create(obj));

            await HandleError(response);

            response.EnsureSuccessStatusCode();
        }

        public async Task InvokeDelete(string uri, string token)
        {
            var response = await Send(HttpMethod.Delete, uri, token, null);


            await HandleError(response);

            response.EnsureSuccessStatusCode();
        }

        private string GetUrl(string uri)
        {
            // E.g. baseUrl "B" and uri "api/Stock/GetProductItemById/7" give
            // "B/api/Stock/GetProductItemById/7".
            return baseUrl + "/" + uri;
        }

        private Task<HttpResponseMessage> Send(HttpMethod method, string uri, string token, HttpContent content)
        {
            // A new request message per call, so the token header added below is never shared
            // between calls the way DefaultRequestHeaders are.
            var request = new HttpRequestMessage(method, GetUrl(uri)) { Content = content };
            request.Headers.Add("token", token);
            return httpClient.SendAsync(request);
        }

        /// <summary>
        /// Reads the whole body as a string for the exception message, e.g. a 400 with body
        /// "Invalid" throws HttpRequestException("Invalid").
        /// </summary>
        public async Task HandleError(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException(await response.Content.ReadAsStringAsync());
            }
        }

        public void HandleToken(string token)
        {
            // Ensures the client's default headers carry the given token.
            if (httpClient.DefaultRequestHeaders.Contains("token"))
            {
                IEnumerable<string> headerValues = httpClient.DefaultRequestHeaders.GetValues("token");
                string currentToken = "";
                // currentToken starts empty and is only ever assigned null or empty items, so the
                // check below is always true and an existing default token header is always
                // replaced.
                foreach (var item in headerValues)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        currentToken = item;
                    }
                }

                if (string.IsNullOrEmpty(currentToken))
                {
                    // Any exception from Remove is swallowed, and the Add below runs regardless.
                    try
                    {
                        httpClient.DefaultRequestHeaders.Remove("token");
                    }
                    catch (Exception)
                    {

                    }
                    httpClient.DefaultRequestHeaders.Add("token", token);
                }
            }
            else {
                httpClient.DefaultRequestHeaders.Add("token", token);
            }
        }
    }
}
