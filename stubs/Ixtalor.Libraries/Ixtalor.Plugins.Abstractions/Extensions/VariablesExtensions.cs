// Stand-in for the platform library Ixtalor.Plugins.Abstractions (not served by any registry): variables to a typed object.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Ixtalor.Plugins.Abstractions.Extensions
{
    /// <summary>
    /// Методы расширения переменных задачи
    /// </summary>
    public static class VariablesExtensions
    {
        /// <summary>
        /// Преобразует переменные задачи в объект; значение может прийти числом или строкой.
        /// </summary>
        public static T ToObject<T>(this IDictionary<string, object> variables)
        {
            return JObject.FromObject(variables).ToObject<T>();
        }
    }
}
