// Stand-in for the platform library Ixtalor.Core.HttpClientExtensions (not served by any registry): a JSON REST client over HttpClient.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace Ixtalor.Core.HttpClientExtensions
{
    /// <summary>
    /// REST-клиент, настраиваемый из опций
    /// </summary>
    /// <typeparam name="TOptions">Тип опций.</typeparam>
    public abstract class RestHttpClientFromOptions<TOptions> where TOptions : class
    {
        private readonly HttpClient _httpClient;
        private readonly Uri _baseUri;

        /// <summary>
        /// Конструктор
        /// </summary>
        protected RestHttpClientFromOptions(
            IOptions<TOptions> optionsAccessor,
            HttpClient httpClient,
            ILoggerFactory loggerFactory,
            RestHttpClientOptions configuration,
            IHttpContextAccessor httpContextAccessor,
            string baseUri)
        {
            _httpClient = httpClient;
            _baseUri = new Uri(baseUri);
        }

        /// <summary>
        /// POST-запрос
        /// </summary>
        protected Task<RestResult<TResult>> Post<TRequest, TResult>(string uri, TRequest value, TimeSpan timeout)
        {
            return Send<TRequest, TResult>(HttpMethod.Post, uri, value, timeout);
        }

        /// <summary>
        /// PUT-запрос
        /// </summary>
        protected Task<RestResult<TResult>> Put<TRequest, TResult>(string uri, TRequest value, TimeSpan timeout)
        {
            return Send<TRequest, TResult>(HttpMethod.Put, uri, value, timeout);
        }

        private async Task<RestResult<TResult>> Send<TRequest, TResult>(HttpMethod method, string uri, TRequest value, TimeSpan timeout)
        {
            using var cts = new CancellationTokenSource(timeout);
            using var request = new HttpRequestMessage(method, new Uri(_baseUri, uri))
            {
                Content = new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json")
            };

            using var response = await _httpClient.SendAsync(request, cts.Token);
            response.EnsureSuccessStatusCode();

            var body = await response.Content.ReadAsStringAsync(cts.Token);
            return new RestResult<TResult> { ResultObject = JsonConvert.DeserializeObject<TResult>(body) };
        }
    }
}
