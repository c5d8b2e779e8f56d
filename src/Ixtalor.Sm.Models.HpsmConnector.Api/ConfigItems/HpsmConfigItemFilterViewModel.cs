using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems
{
    /// <summary>
    /// Модель для фильтрации КЕ в HP Service Management.
    /// </summary>
    public class HpsmConfigItemFilterViewModel
    {
        /// <summary>
        /// Массив значений Id
        /// </summary>
        public virtual IEnumerable<int>? Ids { get; set; }

        /// <summary>
        /// Массив значений HPSM ID
        /// </summary>
        public virtual IEnumerable<string>? HpsmIds { get; set; }

        /// <summary>
        /// Массив значений имен КЕ
        /// </summary>
        public virtual IEnumerable<string>? Names { get; set; }

        /// <summary>
        /// Массив значений типов КЕ
        /// </summary>
        public virtual IEnumerable<string>? Types { get; set; }

        /// <summary>
        /// Массив значений статусов КЕ
        /// </summary>
        public virtual IEnumerable<string>? Statuses { get; set; }

        /// <summary>
        /// Массив значений категорий КЕ
        /// </summary>
        public virtual IEnumerable<string>? Categories { get; set; }

        /// <summary>
        /// Массив значений доменов КЕ
        /// </summary>
        public virtual IEnumerable<string>? Domains { get; set; }

        /// <summary>
        /// Массив значений критичности КЕ
        /// </summary>
        public virtual IEnumerable<string>? Criticalities { get; set; }

        /// <summary>
        /// Массив значений направлений КЕ
        /// </summary>
        public virtual IEnumerable<string>? Directions { get; set; }

        /// <summary>
        /// Массив значений HPSM ID роунительских КЕ
        /// </summary>
        public virtual IEnumerable<string>? ParentHpsmIds { get; set; }

        /// <summary>
        /// Массив значений HPSM ID зависимых КЕ
        /// </summary>
        public virtual IEnumerable<string>? DependentHpsmIds { get; set; }

        /// <summary>
        /// Массив значений зон КЕ
        /// </summary>
        public virtual IEnumerable<string>? Zones { get; set; }

        /// <summary>
        /// Массив Id потоков
        /// </summary>
        public virtual IEnumerable<long>? StreamIds { get; set; }
    }
}
