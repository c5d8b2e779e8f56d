using System.Collections;
using System.Threading.Tasks;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices
{
    /// <summary>
    /// Сервис отправки событий в сборщик потоковых данных
    /// </summary>
    public interface IStreamDataCollectorApiHttpService
    {
        /// <summary>
        /// Отправляет события в поток.
        /// </summary>
        /// <param name="streamKey">Ключ ветви.</param>
        /// <param name="events">События.</param>
        /// <param name="userspaceId">Идентификатор пользовательского пространства.</param>
        Task PushEvents(string streamKey, IList events, long userspaceId);
    }
}
