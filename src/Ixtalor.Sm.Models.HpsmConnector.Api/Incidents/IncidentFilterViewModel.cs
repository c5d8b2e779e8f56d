using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Модель для фильтрации инцидентов в HP Service Management.
    /// </summary>
    public class IncidentFilterViewModel
    {
        /// <summary>
        /// Массив значений Id
        /// </summary>
        public virtual IEnumerable<string>? Ids { get; set; }

        /// <summary>
        /// Массив значений Id шаблонов
        /// </summary>
        public virtual IEnumerable<string>? TemplateIds { get; set; }

        /// <summary>
        /// Массив значений кратких описаний
        /// </summary>
        public virtual IEnumerable<string>? Briefs { get; set; }

        /// <summary>
        /// Массив значений приоритетов
        /// </summary>
        public virtual IEnumerable<string>? Priorities { get; set; }

        /// <summary>
        /// Массив значений статусов
        /// </summary>
        public virtual IEnumerable<string>? Statuses { get; set; }

        /// <summary>
        /// Массив значений идентификаторов КЕ из HPSM
        /// </summary>
        public virtual IEnumerable<string>? HPSMConfigItemIds { get; set; }

        /// <summary>
        /// Массив значений Ид событий
        /// </summary>
        public virtual IEnumerable<System.Guid>? EventIds { get; set; }

        /// <summary>
        /// Массив значений идентификаторов интегральных событий
        /// </summary>
        public virtual IEnumerable<long>? IntegralEventIds { get; set; }

        /// <summary>
        /// Массив значений идентификаторов операций
        /// </summary>
        public virtual IEnumerable<long>? OperationIds { get; set; }

        /// <summary>
        /// Массив значений идентификаторов триггеров
        /// </summary>
        public virtual IEnumerable<long>? TriggerIds { get; set; }

        /// <summary>
        /// Массив значений идентификаторов правил
        /// </summary>
        public virtual IEnumerable<long>? RuleIds { get; set; }

        /// <summary>
        /// Массив значений идентификаторов КЕ Сервис-Монитора
        /// </summary>
        public virtual IEnumerable<long>? ConfigItemIds { get; set; }

        /// <summary>
        /// Массив значений идентификаторов действий
        /// </summary>
        public virtual IEnumerable<long>? ActionIds { get; set; }

        /// <summary>
        /// Дата начала временного интервала
        /// </summary>
        [Range(1, long.MaxValue, ErrorMessage = "Недопустимое значение начала временного интервала.")]
        public virtual long? DateStart { get; set; }

        /// <summary>
        /// Дата окончания периода
        /// </summary>
        [Range(1, long.MaxValue, ErrorMessage = "Недопустимое значение окончания временного интервала.")]
        public virtual long? DateEnd { get; set; }
    }
}
