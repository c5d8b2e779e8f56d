using System;
using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Модель для фильтрации инцидентов по списку событий
    /// </summary>
    public class IncidentEventsFilterViewModel
    {
        /// <summary>
        /// Список Id событий
        /// </summary>
        public virtual IEnumerable<Guid> EventIds { get; set; } = default!;
    }
}
