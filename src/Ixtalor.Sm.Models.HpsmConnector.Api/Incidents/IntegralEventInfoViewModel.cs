namespace Ixtalor.Sm.Models.HpsmConnector.Api.Incidents
{
    /// <summary>
    /// Данные интегрального события по которому нужно зарегистрировать инцидент.
    /// </summary>
    public class IntegralEventInfoViewModel
    {
        /// <summary>
        /// ID интегрального события в системе Сервис-Монитор.
        /// </summary>
        public long? IntegralEventId { get; set; }

        /// <summary>
        /// ID правила в системе Сервис-Монитор.
        /// </summary>
        public long? RuleId { get; set; }

        /// <summary>
        /// ID действия в системе Сервис-Монитор.
        /// </summary>
        public long? ActionId { get; set; }

        /// <summary>
        /// ID операции в системе Сервис-Монитор.
        /// </summary>
        public long? OperationId { get; set; }
    }
}
