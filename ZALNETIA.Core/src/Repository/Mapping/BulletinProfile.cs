/*
 * Registers two-way AutoMapper maps between Bulletin and TableBulletin, storing the boolean
 * IsDisplayed as a "Y"/"N" flag.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class BulletinProfile : Profile
    {
        public BulletinProfile()
        {
            CreateMap<Bulletin, TableBulletin>()
                .ForMember(d => d.IsDisplayed, o => o.MapFrom(s => s.IsDisplayed ? "Y" : "N"))
                ;

            // Only an exact "Y" reads back as true; "N", null or "y" all give false, and UserName
            // stays unset.
            CreateMap<TableBulletin, Bulletin>()
                .ForMember(d => d.IsDisplayed, o => o.MapFrom(s => s.IsDisplayed == "Y"))
                .ForMember(d => d.UserName, o => o.Ignore()) // since we don't any new value(s)
                ;
        }
    }
}
