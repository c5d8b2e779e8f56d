using System.Diagnostics.CodeAnalysis;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Configuration;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// Конфигурация
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class Config
    {
        /// <summary>
        /// Идентификатор потока ветви
        /// </summary>
        public long StreamId { get; set; }

        /// <summary>
        /// Ключ ветви
        /// </summary>
        public string StreamKey { get; set; }

        /// <summary>
        /// Адрес БД
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Порт БД
        /// </summary>
        public int Port { get; set; } = 1433;

        /// <summary>
        /// Логин
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Имя БД
        /// </summary>
        public string DbName { get; set; } = Constants.DefaultDbName;

        /// <summary>
        /// Размер пакета (кол-во объектов обрабатываемых за раз)
        /// </summary>
        public int BatchSize { get; set; } = Constants.DefaultBatchSize;

        /// <summary>
        /// Идентификатор пользовательского пространства
        /// </summary>
        public long UserspaceId { get; set; }
    }
}
