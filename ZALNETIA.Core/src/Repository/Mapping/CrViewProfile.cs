/*
 * Registers two-way AutoMapper maps between CrView and the TableCrView row type.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class CrViewProfile : Profile
    {
        public CrViewProfile()
        {
            CreateMap<CrView, TableCrView>();
            // CrViewItems is ignored in this direction, so AutoMapper leaves it untouched on the
            // resulting CrView.
            CreateMap<TableCrView, CrView>()
                .ForMember(d => d.CrViewItems, o => o.Ignore())
                ;
        }
    }
}
