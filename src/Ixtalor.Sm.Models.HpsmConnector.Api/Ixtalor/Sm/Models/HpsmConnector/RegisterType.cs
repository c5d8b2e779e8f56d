namespace Ixtalor.Sm.Models.HpsmConnector
{
    /// <summary>
    /// Тип регистрации инцидента
    /// </summary>
    public enum RegisterType
    {
        /// <summary>
        /// Оператор
        /// </summary>
        Manual,

        /// <summary>
        /// Генератор действий
        /// </summary>
        ActionGenerator,

        /// <summary>
        /// Мониторинг
        /// </summary>
        Monitoring
    }
}
