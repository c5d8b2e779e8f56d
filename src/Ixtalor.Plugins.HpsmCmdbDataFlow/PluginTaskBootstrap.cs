/*
 * Declares the plugin task under a display name and a command key, and registers the services that
 * carry it out. PluginTask binds the command to the PluginTaskStrategy type.
 * RegisterServiceProvider adds that strategy, the SQL provider and the two HTTP services it
 * depends on.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Ixtalor.Plugins.Abstractions;
using Ixtalor.Plugins.Abstractions.Models;
using Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices;
using Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices.Implementation;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Services;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Services.Implementation;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow
{
    /// <summary>
    /// Класс инициализации задачи
    /// </summary>
    public class PluginTaskBootstrap : IPluginTaskBootstrap
    {
        private const string Name = "HPSM - CMDB Data Flow";
        private const string Command = "hpsmCmdbDataFlow";

        /// <inheritdoc/>
        public PluginTask PluginTask => new PluginTask(Name, Command, typeof(PluginTaskStrategy));

        /// <inheritdoc/>
        public void RegisterServiceProvider(IServiceCollection services, IConfiguration configuration)
        {
            services.AddTransient<PluginTaskStrategy>();
            services.AddScoped<IHpsmCmdbProvider, HpsmCmdbProvider>();
            // Registers a typed client, so the factory supplies the HttpClient that the service's
            // constructor receives.
            services.AddHttpClient<IHpsmConnectorApiHttpService, HpsmConnectorApiHttpService>();
            services.AddScoped<IStreamDataCollectorApiHttpService, StreamDataCollectorApiHttpService>();
            // Binds Settings from the configuration root, so BaseUri is read from a top-level key.
            services.Configure<Settings>(configuration);
        }
    }
}
