using Ixtalor.Sm.Models.HpsmConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Модель данных для регистрации инцидента в HP Service Management
    /// </summary>
    public class IncidentPostViewModel
    {
        /// <summary>
        /// Id шаблона для созднания инцидента.
        /// </summary>
        [Required(ErrorMessage = "Не указан шаблон инцидента.")]
        public string TemplateId { get; set; } = default!;

        /// <summary>
        /// Краткое описание
        /// </summary>
        [Required(ErrorMessage = "Не указано краткое описание.")]
        public string Brief { get; set; } = default!;

        /// <summary>
        /// Описание
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// ID приоритета
        /// </summary>
        [Required(ErrorMessage = "Не указан приоритет инцидента.")]
        public int? Priority { get; set; }

        /// <summary>
        /// Тип регистрации инцидента
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RegisterType RegisterType { get; set; }

        /// <summary>
        /// Информация по документам для привязки к инциденту
        /// </summary>
        public IEnumerable<DocumentViewModel>? Documents { get; set; }

        /// <summary>
        /// Id интеграции с HPSM Service Desk
        /// </summary>
        [Range(1, long.MaxValue, ErrorMessage = "Требуется указать Id интеграции с HPSM Service Desk")]
        public long ConnectorId { get; set; }
    }
}
