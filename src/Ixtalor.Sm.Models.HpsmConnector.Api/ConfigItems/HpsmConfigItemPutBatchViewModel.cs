using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems
{
    /// <summary>
    /// Модель хранения HpsmConfigItem
    /// </summary>
    public class HpsmConfigItemPutBatchViewModel
    {
        /// <summary>
        /// ID записи
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Имя КЕ
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// Тип КЕ
        /// </summary>
        public string? Type { get; set; }

        /// <summary>
        /// Статус КЕ
        /// </summary>
        public string? Status { get; set; }

        /// <summary>
        /// Категория КЕ
        /// </summary>
        public string? Category { get; set; }

        /// <summary>
        /// Домен КЕ
        /// </summary>
        public string? Domain { get; set; }

        /// <summary>
        /// Критичность КЕ
        /// </summary>
        public string? Criticality { get; set; }

        /// <summary>
        /// Направленность КЕ
        /// </summary>
        public string? Direction { get; set; }

        /// <summary>
        /// HPSM ID родительских КЕ
        /// </summary>
        public IEnumerable<string> ParentHpsmIds { get; set; } = new string[0];

        /// <summary>
        /// Имена родительских КЕ
        /// </summary>
        public IEnumerable<string> ParentNames { get; set; } = new string[0];

        /// <summary>
        /// HPSM ID зависимых от КЕ
        /// </summary>
        public IEnumerable<string> DependentHpsmIds { get; set; } = new string[0];

        /// <summary>
        /// Имена зависимых КЕ
        /// </summary>
        public IEnumerable<string> DependentNames { get; set; } = new string[0];

        /// <summary>
        /// Зона КЕ
        /// </summary>
        public string? Zone { get; set; }

        /// <summary>
        /// Id потока
        /// </summary>
        public long StreamId { get; set; }
    }
}
