using System.Diagnostics.CodeAnalysis;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Infrastructure;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// СI объект в HPSM
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class HpsmConfigItem
    {
        /// <summary>
        /// Уникальный ID КЕ
        /// </summary>
        [SqlColumn("Уникальный ID КЕ")]
        public string Id { get; set; }

        /// <summary>
        /// Наименование (Код поиска)
        /// </summary>
        [SqlColumn("Наименование (Код поиска)")]
        public string Name { get; set; }

        /// <summary>
        /// Тип КЕ
        /// </summary>
        [SqlColumn("Тип КЕ")]
        public string Type { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        [SqlColumn("Статус")]
        public string Status { get; set; }

        /// <summary>
        /// Категория
        /// </summary>
        [SqlColumn("Категория")]
        public string Category { get; set; }

        /// <summary>
        /// DOMAIN
        /// </summary>
        [SqlColumn("DOMAIN")]
        public string Domain { get; set; }

        /// <summary>
        /// Критичность
        /// </summary>
        [SqlColumn("Критичность")]
        public string Criticality { get; set; }

        /// <summary>
        /// Направление
        /// </summary>
        [SqlColumn("Направление")]
        public string Direction { get; set; }

        /// <summary>
        /// Уникальные ID вышестоящих КЕ через «    |    » (разделитель – три пробела, вертик. черта, 4 пробела)
        /// </summary>
        [SqlColumn("Уникальные ID вышестоящих КЕ")]
        public string ParentIds { get; set; }

        /// <summary>
        /// Вышестоящие КЕ через разделитель «  /////  » (разделитель – два пробела, пять «слешей», два пробела)
        /// </summary>
        [SqlColumn("Вышестоящие КЕ")]
        public string ParentNames { get; set; }

        /// <summary>
        /// Уникальные ID нижестоящих КЕ через «    |    » (разделитель – три пробела, вертик. черта, 4 пробела)
        /// </summary>
        [SqlColumn("Уникальные ID нижестоящих КЕ")]
        public string DependentIds { get; set; }

        /// <summary>
        /// Нижестоящие КЕ через «  /////  » (разделитель – два пробела, пять «слешей», два пробела)
        /// </summary>
        [SqlColumn("Нижестоящие КЕ")]
        public string DependentNames { get; set; }

        /// <summary>
        /// Зона
        /// </summary>
        [SqlColumn("Зона")]
        public string Zone { get; set; }
    }
}
