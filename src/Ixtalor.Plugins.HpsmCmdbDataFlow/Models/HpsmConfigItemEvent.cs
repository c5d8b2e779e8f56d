/*
 * Pairs an event kind with a snapshot of the HPSM object it concerns, and is serialized to JSON
 * for the stream collector. StringEnumConverter writes EventType by its name, such as "CreateCI",
 * rather than as a number.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// Событие, описывающее СI
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class HpsmConfigItemEvent
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public HpsmConfigItemEvent(HpsmConfigItemEventType type, HpsmObject hpsmObject)
        {
            EventType = type;
            // This assignment replaces the property's default empty object, so passing null leaves
            // HpsmObject null.
            HpsmObject = hpsmObject;
        }
        
        /// <summary>
        /// Тип события
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public HpsmConfigItemEventType EventType { get; set; }

        /// <summary>
        /// Объект HPSM
        /// </summary>
        public HpsmObject HpsmObject { get; set; } = new HpsmObject();
    }
}
