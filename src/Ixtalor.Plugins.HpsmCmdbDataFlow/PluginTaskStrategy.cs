/*
 * Runs one synchronization from the HPSM database to the connector API. It reads the task
 * variables into Config, checks the required ones, builds a SQL Server connection string, loads
 * the config items, and reconciles them with the connector in batches. For each batch it looks up
 * the items already stored for this stream by HPSM id. New items are sent as a batch POST and
 * changed items as a batch PUT, and then one event per created or updated item is pushed to the
 * stream collector. Unchanged items produce no write and no event. An exception from any call
 * stops the run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Ixtalor.Plugins.Abstractions;
using Ixtalor.Plugins.Abstractions.Exceptions;
using Ixtalor.Plugins.Abstractions.Extensions;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Helpers;
using Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Services;
using Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow
{
    /// <summary>
    /// Стратегия выполнения задачи плагина
    /// </summary>
    public class PluginTaskStrategy : IPluginTaskStrategy
    {
        private readonly IMapper _mapper;
        private readonly ILogger<PluginTaskStrategy> _logger;
        private readonly IHpsmCmdbProvider _hpsmCmdbProvider;
        private readonly IHpsmConnectorApiHttpService _hpsmConnectorApiHttpService;
        private readonly IStreamDataCollectorApiHttpService _streamDataCollectorApiHttpService;

        /// <summary>
        /// Конструктор
        /// </summary>
        public PluginTaskStrategy(
            IMapper mapper,
            ILogger<PluginTaskStrategy> logger,
            IHpsmCmdbProvider hpsmCmdbProvider,
            IHpsmConnectorApiHttpService hpsmConnectorApiHttpService,
            IStreamDataCollectorApiHttpService streamDataCollectorApiHttpService)
        {
            _mapper = mapper;
            _logger = logger;
            _hpsmCmdbProvider = hpsmCmdbProvider;
            _hpsmConnectorApiHttpService = hpsmConnectorApiHttpService;
            _streamDataCollectorApiHttpService = streamDataCollectorApiHttpService;
        }

        /// <inheritdoc/>
        public async Task<IDictionary<string, object>> Run(IDictionary<string, object> variables, IEnumerable<string> securedVariables, CancellationToken cancellationToken)
        {
            var config = variables.ToObject<Config>();

            var streamId = config.StreamId;
            var streamKey = config.StreamKey;
            var host = config.Host;
            var port = config.Port;
            var login = config.Login;
            var password = config.Password;
            var dbName = config.DbName;
            var userspaceId = config.UserspaceId;

            // These fields are required. BatchSize and UserspaceId are not checked here; a
            // non-positive BatchSize just turns batching off later.
            if (string.IsNullOrWhiteSpace(host) || string.IsNullOrWhiteSpace(login) || string.IsNullOrWhiteSpace(password) || string.IsNullOrWhiteSpace(dbName) ||
                string.IsNullOrWhiteSpace(streamKey) || streamId == 0 || port == 0)
                throw new PluginNotConfiguredException();

            var connectionString = ConnectionStringBuilder.Create(host, port, login, password, dbName);

            _logger.LogInformation($"Data transfer started.");

            await Handle(connectionString, config.BatchSize, streamId, streamKey, userspaceId, cancellationToken);

            _logger.LogInformation($"Data transfer completed.");

            return new Dictionary<string, object>();
        }

        private async Task Handle(string connectionString, int batchSize, long streamId, string streamKey, long userspaceId, CancellationToken cancellationToken)
        {
            _logger.LogInformation("Retrieving HPSM config items...");

            // The provider has already left out items with a blank Id or Name.
            var configItems = await _hpsmCmdbProvider.GetConfigItems(connectionString, cancellationToken);

            if (!configItems.Any())
            {
                _logger.LogInformation("Config items are not found.");
                return;
            }

            var totalConfigItemsCount = configItems.Count;

            _logger.LogInformation($"{totalConfigItemsCount} entries will be handled.");

            // Batching is skipped when it is disabled or not needed. For example, a BatchSize of 0
            // or -5, or 100 items with a BatchSize of 100, gives a single call.
            if (batchSize <= 0 || totalConfigItemsCount <= batchSize)
            {
                await AddOrUpdateConfigItems(configItems, streamId, streamKey, userspaceId);
                return;
            }

            var startRecordNum = 0;
            var recordsCount = batchSize;

            _logger.LogInformation($"Entries will be handled in batches of {batchSize} elements.");

            // Example: with 250 items and a BatchSize of 100, the loop handles items 0–99 and
            // 100–199. It then trims recordsCount to 50 for items 200–249 and stops at 250.
            while (startRecordNum < totalConfigItemsCount)
            {
                if (startRecordNum + recordsCount > totalConfigItemsCount)
                {
                    recordsCount = totalConfigItemsCount - startRecordNum;
                }

                _logger.LogInformation($"Handling {recordsCount} elements (from {startRecordNum + 1} to {startRecordNum + recordsCount}) out of {totalConfigItemsCount}.");

                // GetRange needs a List, which is what GetConfigItems returns; the trim above
                // keeps the range within bounds.
                var batch = configItems.GetRange(startRecordNum, recordsCount);
                await AddOrUpdateConfigItems(batch, streamId, streamKey, userspaceId);
                startRecordNum += recordsCount;
            }
        }

        private async Task AddOrUpdateConfigItems(
            IEnumerable<HpsmConfigItem> configItems,
            long streamId,
            string streamKey,
            long userspaceId)
        {
            if (!configItems.Any())
            {
                return;
            }

            // The lookup is limited to this batch's HPSM ids and this stream, so a matching record
            // that belongs to another stream counts as new.
            var filter = new HpsmConfigItemFilterViewModel
            {
                HpsmIds = configItems.Select(x => x.Id).ToList(),
                StreamIds = new long[] { streamId }
            };

            var existingConfigItems = await _hpsmConnectorApiHttpService.FilterConfigItems(filter, Configuration.Constants.AllRecords);

            var configItemsToAdd = new List<HpsmConfigItemPostViewModel>();
            var configItemsToUpdate = new List<HpsmConfigItemPutBatchViewModel>();

            var events = new List<HpsmConfigItemEvent>();

            foreach (var configItem in configItems)
            {
                // This is a linear search for each item. If several stored records share an HPSM
                // id, the first one wins.
                var existingConfigItem = existingConfigItems.FirstOrDefault(x => x.HpsmId == configItem.Id);

                if (existingConfigItem == null)
                {
                    configItemsToAdd.Add(_mapper.Map<HpsmConfigItemPostViewModel>(configItem));
                    events.Add(new HpsmConfigItemEvent(HpsmConfigItemEventType.CreateCI, _mapper.Map<HpsmObject>(configItem)));
                }
                else
                {
                    var parentIds = ParseHelper.GetParentIds(configItem);
                    var dependentIds = ParseHelper.GetDependentIds(configItem);

                    // The scalar fields are compared with ordinal, case-sensitive string equality.
                    // The relation ids are compared as sets, using Except in both directions, so
                    // order and duplicates are ignored. For example, stored {A,B} against new
                    // {B,A} is no change, while stored {A} against new {A,B} triggers an update.
                    if (existingConfigItem.Name != configItem.Name ||
                        existingConfigItem.Type != configItem.Type ||
                        existingConfigItem.Status != configItem.Status ||
                        existingConfigItem.Category != configItem.Category ||
                        existingConfigItem.Domain != configItem.Domain ||
                        existingConfigItem.Criticality != configItem.Criticality ||
                        existingConfigItem.Direction != configItem.Direction ||
                        existingConfigItem.Zone != configItem.Zone ||
                        existingConfigItem.ParentHpsmIds.Except(parentIds).Any() || parentIds.Except(existingConfigItem.ParentHpsmIds).Any() ||
                        existingConfigItem.DependentHpsmIds.Except(dependentIds).Any() || dependentIds.Except(existingConfigItem.DependentHpsmIds).Any())
                    {
                        var configItemToUpdate = _mapper.Map<HpsmConfigItemPutBatchViewModel>(configItem);
                        // The stored record's connector Id makes the PUT target the existing
                        // record instead of creating a new one.
                        configItemToUpdate.Id = existingConfigItem.Id;

                        configItemsToUpdate.Add(configItemToUpdate);
                        events.Add(new HpsmConfigItemEvent(HpsmConfigItemEventType.UpdateCI, _mapper.Map<HpsmObject>(configItem)));
                    }
                }
            }

            // The stream id is set on every outgoing view model here, after mapping, which ties
            // each record to the current stream.
            foreach (var configItemToUpdate in configItemsToUpdate)
            {
                configItemToUpdate.StreamId = streamId;
            }

            foreach (var configItemToAdd in configItemsToAdd)
            {
                configItemToAdd.StreamId = streamId;
            }

            _logger.LogInformation($"{configItemsToAdd.Count} config items will be added.");
            // The returned items are not used; the batch call is only awaited, so a failure stops
            // the run before updates and events are sent.
            await _hpsmConnectorApiHttpService.AddConfigItems(configItemsToAdd);

            _logger.LogInformation($"{configItemsToUpdate.Count} config items will be updated.");
            await _hpsmConnectorApiHttpService.UpdateConfigItems(configItemsToUpdate);

            // Events are pushed only after both writes have finished. If no item was created or
            // changed, the list is empty and no request is sent.
            await _streamDataCollectorApiHttpService.PushEvents(streamKey, events, userspaceId);
        }
    }
}
