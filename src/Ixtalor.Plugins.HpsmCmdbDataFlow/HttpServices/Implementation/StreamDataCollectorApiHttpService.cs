/*
 * Sends a list of events as one JSON array to the stream-data collector. The target stream is
 * named by the streamKey query parameter, and the userspace is named by a header. The base address
 * is read from Settings.BaseUri once, at construction. Each call takes a new HttpClient from the
 * factory and cancels the request after 30 seconds.
 */
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Configuration;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;
using Newtonsoft.Json;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices.Implementation
{
    /// <inheritdoc/>
    public class StreamDataCollectorApiHttpService : IStreamDataCollectorApiHttpService
    {
        private const string StreamDataApiUri = "api/public/cl/v1/stream-data";

        private readonly string _baseUri;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly TimeSpan _defaultTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Конструктор
        /// </summary>
        public StreamDataCollectorApiHttpService(
            IOptions<Settings> settings,
            IHttpClientFactory httpClientFactory)
        {
            _baseUri = settings.Value.BaseUri;
            _httpClientFactory = httpClientFactory;
        }

        /// <inheritdoc/>
        public async Task PushEvents(string streamKey, IList events, long userspaceId)
        {
            // An empty list sends nothing and returns.
            if (events.Count == 0)
            {
                return;
            }

            var uri = new Uri(new Uri(_baseUri), $"{StreamDataApiUri}?streamKey={streamKey}");

            var content = new StringContent(JsonConvert.SerializeObject(events), Encoding.UTF8,
                "application/json");

            using var httpClient = _httpClientFactory.CreateClient();
            // The header goes on this call's own client, so it applies only to this request.
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation(Constants.UserspaceHeader, userspaceId.ToString());

            // When the 30 seconds run out, the token cancels PostAsync, which then throws a
            // cancellation exception.
            using var cts = new CancellationTokenSource(_defaultTimeout);

            var response = await httpClient.PostAsync(uri, content, cts.Token);

            // A non-success status throws HttpRequestException, so the caller's run fails instead
            // of going on silently.
            response.EnsureSuccessStatusCode();
        }
    }
}
