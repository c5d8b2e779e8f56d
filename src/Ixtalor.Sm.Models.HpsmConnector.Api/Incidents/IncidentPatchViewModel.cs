using System.Collections.Generic;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Информация по документирования в инциденте
    /// </summary>
    public class IncidentPatchViewModel
    {
        /// <summary>
        /// Описание изменений
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Слаг нового статуса инцидента
        /// </summary>
        public string? Status { get; set; }
        
        /// <summary>
        /// Информация по документам для привязки к инциденту
        /// </summary>
        public IEnumerable<DocumentViewModel>? Documents { get; set; }
    }
}
