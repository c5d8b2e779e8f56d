using System.Diagnostics.CodeAnalysis;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// Настройки плагина
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class Settings
    {
        /// <summary>
        /// Базовый адрес для доступа к системе
        /// </summary>
        public string BaseUri { get; set; } = "http://localhost";
    }
}
