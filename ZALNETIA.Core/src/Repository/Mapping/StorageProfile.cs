/*
 * Maps Storage to and from its table row in both directions, matching every member by name with no
 * custom rules.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class StorageProfile : Profile
    {
        public StorageProfile()
        {
            CreateMap<Storage, TableStorage>();

            CreateMap<TableStorage, Storage>();


        }
    }

}
