// Stand-in for the platform's plug-in host: it finds the plug-in task by its command, registers what a host
// gives a plug-in and the plug-in's own services, and runs the task's strategy in a scope.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using System.Threading.Tasks;
using Ixtalor.Core.BasicDotNetMicroservice;
using Ixtalor.Core.HttpClientExtensions;
using Ixtalor.Plugins.Abstractions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace PluginHost
{
    /// <summary>
    /// Запуск задачи плагина
    /// </summary>
    public static class PluginHostRunner
    {
        /// <summary>
        /// Выполняет задачу плагина с указанной командой.
        /// </summary>
        public static async Task<IDictionary<string, object>> Run(IConfiguration configuration, string command, IDictionary<string, object> variables, CancellationToken cancellationToken)
        {
            var bootstrap = FindBootstrap(command);

            var services = new ServiceCollection();
            services.AddLogging(x => x.AddConfiguration(configuration.GetSection("Logging")).AddSimpleConsole(o => o.SingleLine = true));
            services.AddAutoMapper(_ => { }, bootstrap.GetType().Assembly);
            services.AddHttpContextAccessor();
            services.AddSingleton(new RestHttpClientOptions());
            services.Configure<AppConfiguration>(configuration);
            bootstrap.RegisterServiceProvider(services, configuration);

            await using var provider = services.BuildServiceProvider();
            using var scope = provider.CreateScope();
            var strategy = (IPluginTaskStrategy)scope.ServiceProvider.GetRequiredService(bootstrap.PluginTask.StrategyType);
            return await strategy.Run(variables, Array.Empty<string>(), cancellationToken);
        }

        private static IPluginTaskBootstrap FindBootstrap(string command)
        {
            return Directory.GetFiles(AppContext.BaseDirectory, "Ixtalor.Plugins.*.dll")
                .Select(x => AssemblyLoadContext.Default.LoadFromAssemblyName(AssemblyName.GetAssemblyName(x)))
                .SelectMany(x => x.GetTypes())
                .Where(x => typeof(IPluginTaskBootstrap).IsAssignableFrom(x) && x.IsClass && !x.IsAbstract)
                .Select(x => (IPluginTaskBootstrap)Activator.CreateInstance(x))
                .FirstOrDefault(x => x.PluginTask.Command == command)
                ?? throw new InvalidOperationException($"No plug-in task has the command '{command}'.");
        }
    }
}
