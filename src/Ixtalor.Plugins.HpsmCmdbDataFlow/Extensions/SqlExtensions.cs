using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Infrastructure;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Extensions
{
    /// <summary>
    /// Методы расширения частного назначения.
    /// </summary>
    public static class SqlExtensions
    {
        /// <summary>
        /// Возвращает имя колонки sql таблицы (если не найдено - имя свойства).
        /// </summary>
        /// <param name="prop">Свойство.</param>
        /// <remarks>Статическое опредление расширения позволит вызывать его для любого PropertyInfo с private, public модификатором доступа.</remarks>
        public static string TryGetColumnName(this PropertyInfo prop)
        {
            // Пробуем получить имя колонки из атрибута
            var columnAttribute = prop.GetCustomAttribute<SqlColumnAttribute>();

            // Готовим необходимое имя колонки
            return columnAttribute?.Name ?? prop.Name;
        }

        /// <summary>
        /// Возвращает записи таблицы
        /// </summary>
        /// <param name="reader">Ридер таблицы.</param>
        /// <typeparam name="T">ТИп данных таблицы.</typeparam>
        public static async Task<IEnumerable<T>> FetchRecords<T>(this DbDataReader reader)
        {
            var result = new List<T>();

            // Keys are column names, or property names when no SqlColumnAttribute is present.
            // ToDictionary throws if two properties resolve to the same name. Lookup is
            // case-sensitive, so a column must match exactly.
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => (x.GetCustomAttribute<IgnoreDataMemberAttribute>() == null)).ToDictionary(x => TryGetColumnName(x));

            while (await reader.ReadAsync())
            {
                // T needs a public parameterless constructor; one instance is created for each
                // row.
                var entry = Activator.CreateInstance<T>();

                for (var i = 0; i < reader.FieldCount; i++)
                {
                    var columnName = reader.GetName(i);

                    // Columns with no matching property are skipped and the property keeps its
                    // default value.
                    properties.TryGetValue(columnName, out var prop);

                    if (prop != null)
                    {
                        var value = await reader.GetFieldValueAsync<object>(i);

                        // DBNull becomes null; assigning null to a non-nullable value-type
                        // property, or a value of a different type, makes SetValue throw.
                        if (value is System.DBNull)
                            value = null;

                        prop.SetValue(entry, value);
                    }
                }

                result.Add(entry);
            }

            return result;
        }
    }
}
