// Stand-in for the platform's HPSM connector API and stream-data collector: the connector's config items and
// the pushed events are held in memory, and each call is written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;

namespace PlatformApi
{
    /// <summary>
    /// Состояние API платформы
    /// </summary>
    public class PlatformApiServer
    {
        private const string ConfigItemsUri = "/api/sm/connectors/sd/smon/hpsm/cmdb-systems/config-items";
        private readonly object _lock = new object();
        private int _lastId;

        /// <summary>
        /// КЕ коннектора
        /// </summary>
        public List<HpsmConfigItemViewModel> ConfigItems { get; } = new List<HpsmConfigItemViewModel>();

        /// <summary>
        /// Полученные события с ключом ветви и userspace
        /// </summary>
        public List<(string StreamKey, string UserspaceId, JObject Event)> Events { get; } = new List<(string, string, JObject)>();

        /// <summary>
        /// Журнал вызовов
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        /// <summary>
        /// Создаёт приложение API на указанном адресе.
        /// </summary>
        public static WebApplication Create(string url, PlatformApiServer server)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            var app = builder.Build();

            app.MapPost(ConfigItemsUri + "/filter", (HpsmConfigItemFilterViewModel filter) => server.Filter(filter));
            app.MapPost(ConfigItemsUri + "/batch", (List<HpsmConfigItemPostViewModel> items) => server.Add(items));
            app.MapPut(ConfigItemsUri + "/batch", (List<HpsmConfigItemPutBatchViewModel> items) => server.Update(items));
            app.MapPost("/api/public/cl/v1/stream-data", (HttpRequest request) => server.Push(request));
            return app;
        }

        private IResult Filter(HpsmConfigItemFilterViewModel filter)
        {
            lock (_lock)
            {
                var found = ConfigItems
                    .Where(x => filter.HpsmIds == null || filter.HpsmIds.Contains(x.HpsmId))
                    .Where(x => filter.StreamIds == null || filter.StreamIds.Contains(x.StreamId))
                    .ToList();
                Log($"POST config-items/filter: {string.Join(", ", filter.HpsmIds ?? Array.Empty<string>())} -> {found.Count} held");
                return Results.Ok(found);
            }
        }

        private IResult Add(List<HpsmConfigItemPostViewModel> items)
        {
            lock (_lock)
            {
                var added = items.Select(x => JObject.FromObject(x).ToObject<HpsmConfigItemViewModel>()).ToList();
                added.ForEach(x => x.Id = ++_lastId);
                ConfigItems.AddRange(added);
                Log($"POST config-items/batch: {string.Join(", ", added.Select(x => x.HpsmId))}");
                return Results.Ok(added);
            }
        }

        private IResult Update(List<HpsmConfigItemPutBatchViewModel> items)
        {
            lock (_lock)
            {
                var updated = new List<HpsmConfigItemViewModel>();
                foreach (var item in items)
                {
                    var index = ConfigItems.FindIndex(x => x.Id == item.Id);
                    if (index < 0)
                        return Results.NotFound($"Config item {item.Id} is not found.");

                    var configItem = JObject.FromObject(item).ToObject<HpsmConfigItemViewModel>();
                    configItem.HpsmId = ConfigItems[index].HpsmId;
                    ConfigItems[index] = configItem;
                    updated.Add(configItem);
                }

                Log($"PUT config-items/batch: {string.Join(", ", updated.Select(x => $"{x.HpsmId} (Id {x.Id})"))}");
                return Results.Ok(updated);
            }
        }

        private async Task<IResult> Push(HttpRequest request)
        {
            string streamKey = request.Query["streamKey"];
            string userspaceId = request.Headers["X-Smon-Userspace-Id"];
            var events = JArray.Parse(await new StreamReader(request.Body).ReadToEndAsync()).Cast<JObject>().ToList();
            lock (_lock)
            {
                Events.AddRange(events.Select(x => (streamKey, userspaceId, x)));
                Log($"POST stream-data?streamKey={streamKey} (userspace {userspaceId}): " +
                    string.Join(", ", events.Select(x => $"{x["EventType"]} {x["HpsmObject"]?["Id"]}")));
            }

            return Results.Ok();
        }

        private void Log(string line)
        {
            Calls.Add(line);
            Console.WriteLine(line);
        }
    }
}
