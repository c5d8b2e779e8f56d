namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// Тип события СI
    /// </summary>
    public enum HpsmConfigItemEventType
    {
        /// <summary>
        /// Создание CI
        /// </summary>
        CreateCI,

        /// <summary>
        /// Изменение CI
        /// </summary>
        UpdateCI
    }
}
