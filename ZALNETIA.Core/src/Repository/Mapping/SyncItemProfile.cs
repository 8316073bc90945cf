using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Maps sync items to and from the View_SyncItems view by matching names.
    /// </summary>
    public class SyncItemProfile : Profile
    {
        public SyncItemProfile()
        {
            CreateMap<SyncItem, ViewSyncItem>();

            CreateMap<ViewSyncItem, SyncItem>();
        }
    }
}
