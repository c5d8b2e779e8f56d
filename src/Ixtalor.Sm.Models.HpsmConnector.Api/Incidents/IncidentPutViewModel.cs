using System.ComponentModel.DataAnnotations;

namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Данные для создания инцдиента регистрирующегося по документу.
    /// </summary>
    public class IncidentPutViewModel
    {
        /// <summary>
        /// ID события в системе Сервис-Монитор.
        /// </summary>
        [Required(ErrorMessage = "Не указан ID события в системе Сервис-Монитор.")]
        public string DocumentId { get; set; } = default!;
        /// <summary>
        /// Id шаблона, по которому прошла регистрация инцидента
        /// </summary>
        [Required(ErrorMessage = "Не указан Id шаблона, по которому прошла регистрация инцидента.")]
        public string TemplateId { get; set; } = default!;
    }
}
