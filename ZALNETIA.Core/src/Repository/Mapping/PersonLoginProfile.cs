/*
 * Maps login records both ways, storing the boolean lockout flag in the table as the text Y or N.
 */
using ZALNETIA.Common.Domain;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PersonLoginProfile : Profile
    {
        public PersonLoginProfile()
        {
            CreateMap<PersonLogin, TablePersonLogin>()
                .ForMember(d => d.IsLockedOut, o => o.MapFrom(s => s.IsLockedOut ? "Y" : "N"));
            
            // Only an exact Y reads as locked; null, lowercase y or any other text gives false.
            CreateMap<TablePersonLogin, PersonLogin>()
                .ForMember(d => d.IsLockedOut, o => o.MapFrom(s => s.IsLockedOut == "Y"));
        }
    }
}
