using Ixtalor.Core.Paging.Models;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Configuration
{
    /// <summary>
    /// Константы ServiceManager коннектора.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Header, хранящий ID userspace, с которым работает запрос.
        /// </summary>        
        public const string UserspaceHeader = "X-Smon-Userspace-Id";

        /// <summary>
        /// Имя БД проекта по умолчанию.
        /// </summary>
        public const string DefaultDbName = "HPSM_integration";

        /// <summary>
        /// Размер батча по умолчанию.
        /// </summary>
        public const int DefaultBatchSize = 1000;
        
        /// <summary>
        /// Модель пейджинга, для запроса всех записей.
        /// </summary>
        public static readonly PagingModel AllRecords = new PagingModel { PerPage = -1 };
    }
}
