using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Модель для фильтрации инцидентов в HP Service Management.
    /// </summary>
    public class HpsmDeskIncidentFilterViewModel
    {
        /// <summary>
        /// Массив значений КЕ
        /// </summary>
        public virtual IEnumerable<string> HpsmConfigItemNames { get; set; } = default!;

        /// <summary>
        /// Дата начала временного интервала
        /// </summary>
        [Range(1, long.MaxValue, ErrorMessage = "Недопустимое значение начала временного интервала.")]
        public virtual long DateStart { get; set; }

        /// <summary>
        /// Дата окончания временного интервала
        /// </summary>
        [Range(1, long.MaxValue, ErrorMessage = "Недопустимое значение окончания временного интервала.")]
        public virtual long DateEnd { get; set; }

        /// <summary>
        /// Признак пустоты модели
        /// </summary>
        public bool IsEmpty() => HpsmConfigItemNames == null || !HpsmConfigItemNames.Any();
    }
}
