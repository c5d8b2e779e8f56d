/*
 * Wraps the HPSM connector REST API for config items: a paged filter lookup, batch creation by
 * POST and batch update by PUT, all under one shared path and a 30-second timeout per request. The
 * base address is the configured BaseUri passed through Uri, so a relative or malformed value
 * throws UriFormatException when the service is constructed. Post and Put are inherited from
 * RestHttpClientFromOptions and return a container whose ResultObject is unwrapped here. Every
 * method returns an empty array rather than null when no result comes back, so callers can
 * enumerate the result directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Ixtalor.Core.BasicDotNetMicroservice;
using Ixtalor.Core.HttpClientExtensions;
using Ixtalor.Core.Paging.Extensions;
using Ixtalor.Core.Paging.Models;
using Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices.Implementation
{
    /// <inheritdoc/>
    public class HpsmConnectorApiHttpService : RestHttpClientFromOptions<AppConfiguration>, IHpsmConnectorApiHttpService
    {
        /// <summary>
        /// Passed to every Post and Put call, so any single connector request that runs longer than
        /// 30 seconds is abandoned.
        /// </summary>
        private readonly TimeSpan _defaultTimeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Relative path shared by all three endpoints; each method appends its own suffix to it.
        /// </summary>
        private const string HpsmConnectorApiUri = "api/sm/connectors/sd/smon/hpsm";

        /// <summary>
        /// Конструктор Основан на конструкторе класса RestHttpClientFromOptions
        /// </summary>
        public HpsmConnectorApiHttpService(
            IOptions<AppConfiguration> optionsAccessor,
            HttpClient httpClient,
            ILoggerFactory loggerFactory,
            RestHttpClientOptions configuration,
            IHttpContextAccessor httpContextAccessor)
            : base(optionsAccessor, httpClient, loggerFactory, configuration, httpContextAccessor,
                new Uri(optionsAccessor.Value.BaseUri).ToString())
        {
        }
        
        /// <inheritdoc/>
        public async Task<IEnumerable<HpsmConfigItemViewModel>> FilterConfigItems(
            HpsmConfigItemFilterViewModel value,
            PagingModel paging)
        {
            // The paging values go into the URL, while the filter criteria travel in the POST
            // body.
            var url = paging.GetUri($"{HpsmConnectorApiUri}/cmdb-systems/config-items/filter");

            var resultContainer = await Post<HpsmConfigItemFilterViewModel, IEnumerable<HpsmConfigItemViewModel>>(url, value, _defaultTimeout);
            return resultContainer.ResultObject ?? Array.Empty<HpsmConfigItemViewModel>();
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<HpsmConfigItemViewModel>> AddConfigItems(
            IEnumerable<HpsmConfigItemPostViewModel> values)
        {
            // An empty batch returns at once, so the connector is never called with an empty list.
            if (!values.Any())
            {
                return Array.Empty<HpsmConfigItemViewModel>();
            }
            
            // Add and update use the same batch path; only the HTTP verb (POST here, PUT below)
            // tells create from update.
            var url = $"{HpsmConnectorApiUri}/cmdb-systems/config-items/batch";

            var resultContainer = await Post<IEnumerable<HpsmConfigItemPostViewModel>, IEnumerable<HpsmConfigItemViewModel>>(url, values, _defaultTimeout);
            return resultContainer.ResultObject ?? Array.Empty<HpsmConfigItemViewModel>();
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<HpsmConfigItemViewModel>> UpdateConfigItems(
            IEnumerable<HpsmConfigItemPutBatchViewModel> values)
        {
            // As with adding, an empty batch returns at once and sends no PUT.
            if (!values.Any())
            {
                return Array.Empty<HpsmConfigItemViewModel>();
            }

            var url = $"{HpsmConnectorApiUri}/cmdb-systems/config-items/batch";
            
            var resultContainer = await Put<IEnumerable<HpsmConfigItemPutBatchViewModel>, IEnumerable<HpsmConfigItemViewModel>>(url, values, _defaultTimeout);
            return resultContainer.ResultObject ?? Array.Empty<HpsmConfigItemViewModel>();
        }
    }
}
