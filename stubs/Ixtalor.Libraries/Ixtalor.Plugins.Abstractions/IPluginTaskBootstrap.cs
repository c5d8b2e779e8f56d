// Stand-in for the platform library Ixtalor.Plugins.Abstractions (not served by any registry): what a plug-in gives its host.
using Ixtalor.Plugins.Abstractions.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Ixtalor.Plugins.Abstractions
{
    /// <summary>
    /// Инициализация задачи плагина
    /// </summary>
    public interface IPluginTaskBootstrap
    {
        /// <summary>
        /// Описание задачи
        /// </summary>
        PluginTask PluginTask { get; }

        /// <summary>
        /// Регистрирует сервисы задачи.
        /// </summary>
        void RegisterServiceProvider(IServiceCollection services, IConfiguration configuration);
    }
}
