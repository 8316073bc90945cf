/*
 * Registers two-way AutoMapper maps between CloudAddOn and TableItgCloudAddOn with no overrides,
 * so members match by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class CloudAddOnProfile : Profile
    {
        public CloudAddOnProfile()
        {
            CreateMap<CloudAddOn, TableItgCloudAddOn>();


            CreateMap<TableItgCloudAddOn, CloudAddOn>();
        }
    }
}
