/*
 * Registers two-way AutoMapper maps between the CrViewItem domain type and its TableCrViewItem row
 * type.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class CrViewItemProfile : Profile
    {
        public CrViewItemProfile()
        {
            CreateMap<CrViewItem, TableCrViewItem>();
            CreateMap<TableCrViewItem, CrViewItem>();
        }
    }
}
