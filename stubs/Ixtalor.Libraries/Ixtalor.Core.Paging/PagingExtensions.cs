// Stand-in for the platform library Ixtalor.Core.Paging (not served by any registry): paging as query parameters.
using Ixtalor.Core.Paging.Models;

namespace Ixtalor.Core.Paging.Extensions
{
    /// <summary>
    /// Методы расширения модели пейджинга
    /// </summary>
    public static class PagingExtensions
    {
        /// <summary>
        /// Добавляет параметры пейджинга к адресу запроса.
        /// </summary>
        /// <param name="paging">Модель пейджинга.</param>
        /// <param name="uri">Адрес запроса.</param>
        public static string GetUri(this PagingModel paging, string uri)
        {
            return $"{uri}?perPage={paging.PerPage}";
        }
    }
}
