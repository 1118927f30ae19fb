using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ElmeRo.Contracts.Repository;
using Newtonsoft.Json;

namespace ElmeRo.Repository
{
    /// <summary>
    /// Posts to the web API. When the environment variable ELMERO_API holds an address (scheme,
    /// host and port, e.g. http://127.0.0.1:5080/), requests go there with the path of the given
    /// address; otherwise to the given address. An unreachable server throws.
    /// </summary>
    public class GenericRepository : IGenericRepository
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Sends data as JSON and reads the answer back as the same type.
        /// </summary>
        public async Task<T> PostAsync<T>(string uri, T data)
        {
            var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await _httpClient.PostAsync(ApiAddress(uri), content);
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        public async Task<HttpStatusCode> MultiPartPostAsync(string uri, MultipartFormDataContent content)
        {
            HttpResponseMessage response = await _httpClient.PostAsync(ApiAddress(uri), content);
            return response.StatusCode;
        }

        private static Uri ApiAddress(string uri)
        {
            string api = Environment.GetEnvironmentVariable("ELMERO_API");
            if (String.IsNullOrEmpty(api))
                return new Uri(uri);
            var server = new Uri(api);
            return new UriBuilder(uri) { Scheme = server.Scheme, Host = server.Host, Port = server.Port }.Uri;
        }
    }
}
