using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Changes
{
    /// <summary>
    /// Модель для фильтрации зп
    /// </summary>
    public class ChangeFilterViewModel
    {        
        /// <summary>
        /// Массив значений имен КЕ
        /// </summary>
        public virtual IEnumerable<string> HpsmConfigItemNames { get; set; } = default!;

        /// <summary>
        /// Дата начала воздействия варианта
        /// </summary>
        public virtual long DateStart { get; set; }

        /// <summary>
        /// Дата окончания воздействия варианта
        /// </summary>
        public virtual long DateEnd { get; set; }

        /// <summary>
        /// Получить также запросы будущих строк
        /// </summary>
        public virtual bool WithFutures { get; set; }  
    }
}
