/*
 * Maps person tasks between the domain model and both the view and the table entities, renaming
 * ProjectId to ProjId and turning the boolean IsNotified into a "Y"/"N" string and back.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PersonTaskProfile : Profile
    {
        public PersonTaskProfile()
        {
            // Writing side: this map stores true as "Y" and false as "N", never any other value.
            CreateMap<PersonTask, ViewPersonTask>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsNotified, o => o.MapFrom(s => s.IsNotified ? "Y" : "N"));

            // Reading side: only an exact "Y" is true, so "N", lowercase "y" or null all read as
            // false.
            CreateMap<ViewPersonTask, PersonTask>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsNotified, o => o.MapFrom(s => s.IsNotified == "Y"));

            CreateMap<PersonTask, TablePersonTask>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsNotified, o => o.MapFrom(s => s.IsNotified ? "Y" : "N"));

            // Loading from the table leaves user name, person and reminder frequency at the domain
            // defaults.
            CreateMap<TablePersonTask, PersonTask>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsNotified, o => o.MapFrom(s => s.IsNotified == "Y"))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.Person, o => o.Ignore())
                .ForMember(d => d.ReminderFreq, o => o.Ignore());
        }
    }
}
