/*
 * Maps IntegrationType to and from TableIntegrationType in both directions, matching every member
 * purely by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class IntegrationTypeProfile : Profile
    {
        public IntegrationTypeProfile()
        {
            CreateMap<IntegrationType, TableIntegrationType>();
            CreateMap<TableIntegrationType, IntegrationType>();
        }
    }
}
