using System.Collections.Generic;
using System.Threading.Tasks;
using Ixtalor.Core.Paging.Models;
using Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.HttpServices
{
    /// <summary>
    /// Сервис доступа к API коннектора HPSM
    /// </summary>
    public interface IHpsmConnectorApiHttpService
    {
        /// <summary>
        /// Возвращает КЕ, подходящие под фильтр.
        /// </summary>
        Task<IEnumerable<HpsmConfigItemViewModel>> FilterConfigItems(HpsmConfigItemFilterViewModel value, PagingModel paging);

        /// <summary>
        /// Добавляет КЕ.
        /// </summary>
        Task<IEnumerable<HpsmConfigItemViewModel>> AddConfigItems(IEnumerable<HpsmConfigItemPostViewModel> values);

        /// <summary>
        /// Обновляет КЕ.
        /// </summary>
        Task<IEnumerable<HpsmConfigItemViewModel>> UpdateConfigItems(IEnumerable<HpsmConfigItemPutBatchViewModel> values);
    }
}
