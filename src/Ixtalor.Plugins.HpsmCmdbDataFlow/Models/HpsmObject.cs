using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// Объект HPSM
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class HpsmObject
    {
        /// <summary>
        /// Уникальный ID КЕ
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Наименование (Код поиска)
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Тип КЕ
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Зона
        /// </summary>
        public string Zone { get; set; }

        /// <summary>
        /// Категория
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// DOMAIN
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Критичность
        /// </summary>
        public string Criticality { get; set; }

        /// <summary>
        /// Направление
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// Родительские CI
        /// </summary>
        public IEnumerable<Parent> Parents { get; set; } = new Parent[] { };

        /// <summary>
        /// Дочерние CI
        /// </summary>
        public IEnumerable<Dependent> Dependents { get; set; } = new Dependent[] { };
    }
}
