using System.Diagnostics.CodeAnalysis;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Models
{
    /// <summary>
    /// Вышестоящие КЕ
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class Parent
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public Parent(string id, string name)
        {
            Id = id.Trim();
            Name = name.Trim();
        }
        
        /// <summary>
        /// Уникальный ID КЕ
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Наименование (Код поиска)
        /// </summary>
        public string Name { get; set; } = string.Empty;
    }
}
