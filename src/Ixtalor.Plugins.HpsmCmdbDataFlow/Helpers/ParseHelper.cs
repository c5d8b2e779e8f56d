using System;
using System.Collections.Generic;
using System.Linq;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Helpers
{
    /// <summary>
    /// Класс вспомогательных методов для парсинга захардкоженных полей из таблицы HPSM_CI
    /// </summary>
    public static class ParseHelper
    {
        /// <summary>
        /// Парсит поле link parent из таблицы HPSM_CI как массив id.
        /// </summary>
        /// <param name="configItem">Запись из таблицы HPSM_CI.</param>
        /// <returns>Массив id родителей.</returns>
        public static IEnumerable<string> GetParentIds(HpsmConfigItem configItem)
        {
            // A null, empty or whitespace-only field yields an empty sequence rather than null, so
            // callers can zip without null checks.
            if (string.IsNullOrWhiteSpace(configItem.ParentIds))
                return Array.Empty<string>();
            
            // Entries are not trimmed, so "1, 2" yields "1" and " 2". Empty entries such as the
            // gap in "1,,2" are dropped.
            return configItem.ParentIds.Split(',', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Парсит поле parent name из таблицы HPSM_CI как массив наименований.
        /// </summary>
        /// <param name="configItem">Запись из таблицы HPSM_CI.</param>
        /// <returns>Массив наименований родителей.</returns>
        public static IEnumerable<string> GetParentNames(HpsmConfigItem configItem)
        {
            if (string.IsNullOrWhiteSpace(configItem.ParentNames))
                return Array.Empty<string>();
            
            return configItem.ParentNames.Split(',', StringSplitOptions.RemoveEmptyEntries);
        }
        
        /// <summary>
        /// Парсит поле link dependent из таблицы HPSM_CI как массив id.
        /// </summary>
        /// <param name="configItem">Запись из таблицы HPSM_CI.</param>
        /// <returns>Массив id зависимых.</returns>
        public static IEnumerable<string> GetDependentIds(HpsmConfigItem configItem)
        {
            if (string.IsNullOrWhiteSpace(configItem.DependentIds))
                return Array.Empty<string>();
            
            return configItem.DependentIds.Split(',', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Парсит поле dependent name из таблицы HPSM_CI как массив наименований.
        /// </summary>
        /// <param name="configItem">Запись из таблицы HPSM_CI.</param>
        /// <returns>Массив наименований зависимых.</returns>
        public static IEnumerable<string> GetDependentNames(HpsmConfigItem configItem)
        {
            if (string.IsNullOrWhiteSpace(configItem.DependentNames))
                return Array.Empty<string>();
            
            return configItem.DependentNames.Split(',', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <inheritdoc cref="GetParentIds"/>
        /// <inheritdoc cref="GetParentNames"/>
        public static IEnumerable<Parent> GetParents(HpsmConfigItem configItem)
        {
            var ids = GetParentIds(configItem);
            var names = GetParentNames(configItem);

            // Zip pairs ids and names by position and stops at the shorter list, so with ids
            // "1,2,3" and names "a,b" only (1,a) and (2,b) are returned. Because empty entries are
            // dropped before pairing, a blank item in one list shifts every later pairing.
            return ids.Zip(names, (id, name) => new Parent(id, name))
                .ToList();
        }
        
        /// <inheritdoc cref="GetDependentIds"/>
        /// <inheritdoc cref="GetDependentNames"/>
        public static IEnumerable<Dependent> GetDependents(HpsmConfigItem configItem)
        {
            var ids = GetDependentIds(configItem);
            var names = GetDependentNames(configItem);

            // Dependents are paired by position like parents: unmatched ids or names past the
            // shorter list are lost, and ToList materialises the pairs once.
            return ids.Zip(names, (id, name) => new Dependent(id, name))
                .ToList();
        }
    }
}
