// Stand-in for the platform library Ixtalor.Plugins.Abstractions (not served by any registry): a task's variables are incomplete.
using System;

namespace Ixtalor.Plugins.Abstractions.Exceptions
{
    /// <summary>
    /// Плагин не настроен
    /// </summary>
    public class PluginNotConfiguredException : Exception
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public PluginNotConfiguredException()
            : base("The plug-in task is not configured.")
        {
        }
    }
}
