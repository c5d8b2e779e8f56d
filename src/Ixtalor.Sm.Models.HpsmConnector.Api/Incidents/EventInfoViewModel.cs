using System;
using System.ComponentModel.DataAnnotations;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Данные события по которому нужно зарегистрировать инцидент.
    /// </summary>
    public class EventInfoViewModel
    {
        /// <summary>
        /// ID события в системе Сервис-Монитор.
        /// </summary>
        [Required(ErrorMessage = "Не указан ID события в системе Сервис-Монитор.")]
        public Guid? EventId { get; set; }

        /// <summary>
        /// ID триггера РСМ.
        /// </summary>
        [Required(ErrorMessage = "Не указан ID триггера РСМ.")]
        public long? TriggerRsmId { get; set; }

        /// <summary>
        /// ID КЕ триггера-инициатора события.
        /// </summary>
        [Required(ErrorMessage = "Не указан ID КЕ триггера-инициатора события.")]
        public long? ConfigItemId { get; set; }

        /// <summary>
        /// Метка начала события.
        /// </summary>
        public DateTimeOffset? DateStart { get; set; }

        /// <summary>
        /// Метка окончания события.
        /// </summary>
        public DateTimeOffset? DateEnd { get; set; }
    }
}
