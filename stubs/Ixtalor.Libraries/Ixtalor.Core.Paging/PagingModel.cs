// Stand-in for the platform library Ixtalor.Core.Paging (not served by any registry): the paging model.
namespace Ixtalor.Core.Paging.Models
{
    /// <summary>
    /// Модель пейджинга
    /// </summary>
    public class PagingModel
    {
        /// <summary>
        /// Количество записей на странице (-1 - все записи)
        /// </summary>
        public int PerPage { get; set; }
    }
}
