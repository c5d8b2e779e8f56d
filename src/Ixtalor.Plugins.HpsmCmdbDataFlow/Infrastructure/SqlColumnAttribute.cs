using System;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Infrastructure
{
    /// <summary>
    /// Реализация атрибута "SqlColumn"
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SqlColumnAttribute : Attribute
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SqlColumnAttribute(string name)
        {
            // Holds the exact result column header that a property binds to when records are read.
            Name = name;
        }

        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; }
    }
}
