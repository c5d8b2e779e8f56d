using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Services
{
    /// <summary>
    /// Поставщик КЕ из CMDB HPSM
    /// </summary>
    public interface IHpsmCmdbProvider
    {
        /// <summary>
        /// Возвращает КЕ из БД интеграции HPSM.
        /// </summary>
        /// <param name="connectionString">Строка подключения.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        Task<List<HpsmConfigItem>> GetConfigItems(string connectionString, CancellationToken cancellationToken);
    }
}
