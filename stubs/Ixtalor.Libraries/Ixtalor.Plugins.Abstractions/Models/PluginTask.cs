// Stand-in for the platform library Ixtalor.Plugins.Abstractions (not served by any registry): the task's description.
using System;

namespace Ixtalor.Plugins.Abstractions.Models
{
    /// <summary>
    /// Описание задачи плагина
    /// </summary>
    public class PluginTask
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public PluginTask(string name, string command, Type strategyType)
        {
            Name = name;
            Command = command;
            StrategyType = strategyType;
        }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Команда запуска
        /// </summary>
        public string Command { get; }

        /// <summary>
        /// Тип стратегии выполнения
        /// </summary>
        public Type StrategyType { get; }
    }
}
