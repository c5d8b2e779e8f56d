// Stand-in for the platform library Ixtalor.Core.BasicDotNetMicroservice (not served by any registry): the application settings.
namespace Ixtalor.Core.BasicDotNetMicroservice
{
    /// <summary>
    /// Настройки приложения
    /// </summary>
    public class AppConfiguration
    {
        /// <summary>
        /// Базовый адрес платформы
        /// </summary>
        public string BaseUri { get; set; }
    }
}
