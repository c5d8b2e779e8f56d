using AutoMapper;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Helpers;
using Ixtalor.Plugins.HpsmCmdbDataFlow.Models;
using Ixtalor.Sm.Models.HpsmConnector.Api.ConfigItems;

namespace Ixtalor.Plugins.HpsmCmdbDataFlow.Mapping
{
    /// <summary>
    /// Профиль маппинга СI из HPSM
    /// </summary>
    public class HpsmConfigItemProfile : Profile
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public HpsmConfigItemProfile()
        {
            CreateMap<HpsmConfigItem, HpsmConfigItemPostViewModel>()
                .ForMember(x => x.HpsmId, o => o.MapFrom(x => x.Id))
                .ForMember(x => x.ParentHpsmIds, o => o.MapFrom(x => ParseHelper.GetParentIds(x)))
                .ForMember(x => x.ParentNames, o => o.MapFrom(x => ParseHelper.GetParentNames(x)))
                .ForMember(x => x.DependentHpsmIds, o => o.MapFrom(x => ParseHelper.GetDependentIds(x)))
                .ForMember(x => x.DependentNames, o => o.MapFrom(x => ParseHelper.GetDependentNames(x)));

            // Id is the connector's record id, which the strategy sets; the HPSM id is a string and
            // is not converted.
            CreateMap<HpsmConfigItem, HpsmConfigItemPutBatchViewModel>()
                .ForMember(x => x.Id, o => o.Ignore())
                .ForMember(x => x.ParentHpsmIds, o => o.MapFrom(x => ParseHelper.GetParentIds(x)))
                .ForMember(x => x.ParentNames, o => o.MapFrom(x => ParseHelper.GetParentNames(x)))
                .ForMember(x => x.DependentHpsmIds, o => o.MapFrom(x => ParseHelper.GetDependentIds(x)))
                .ForMember(x => x.DependentNames, o => o.MapFrom(x => ParseHelper.GetDependentNames(x)));

            CreateMap<HpsmConfigItem, HpsmObject>()
                .ForMember(x => x.Parents, o => o.MapFrom(x => ParseHelper.GetParents(x)))
                .ForMember(x => x.Dependents, o => o.MapFrom(x => ParseHelper.GetDependents(x)));
        }
    }
}
