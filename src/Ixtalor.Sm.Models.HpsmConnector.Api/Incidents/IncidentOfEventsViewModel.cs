using Ixtalor.Sm.Models.HpsmConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Модель представления Инцидента в HP Service Management
    /// </summary>
    public class IncidentOfEventsViewModel
    {
        /// <summary>
        /// ID инцидента
        /// </summary>
        public string? Id { get; set; }

        /// <summary>
        /// Id интеграции с HPSM Service Desk
        /// </summary>
        public long ConnectorId { get; set; }

        /// <summary>
        /// Дата и время регистрации инцидента
        /// </summary>
        public DateTimeOffset RegisteredAt { get; set; }

        /// <summary>
        /// Тип регистрации инцидента
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RegisterType RegisterType { get; set; }
        /// <summary>
        /// Информация по документам
        /// </summary>
        public IEnumerable<DocumentViewModel> Documents { get; set; } = Array.Empty<DocumentViewModel>();
    }
}
