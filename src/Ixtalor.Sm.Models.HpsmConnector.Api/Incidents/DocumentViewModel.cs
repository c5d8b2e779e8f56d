namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Информация о документе
    /// </summary>
    public class DocumentViewModel
    {
        /// <summary>
        /// Данные события по которому нужно сделать регистрацию инцидента.
        /// </summary>
        public EventInfoViewModel? Event { get; set; }

        /// <summary>
        /// Данные интегрального события по которому нужно сделать регистрацию инцидента.
        /// </summary>
        public IntegralEventInfoViewModel? IntegralEvent { get; set; }
    }
}
