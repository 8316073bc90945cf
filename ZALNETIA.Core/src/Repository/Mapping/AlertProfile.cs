/*
 * Converts alerts between the domain Alert and ListAlert types and three database shapes:
 * TableAlert, ViewAlert and ViewBaseAlert. Each database shape gets a map in both directions.
 * Domain booleans become "Y" or "N" text on the way in. On the way back, only an exact "Y" reads
 * as true, so "y", "N", null or any other text all give false.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Data.SqlTypes;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class AlertProfile : Profile
    {
        public AlertProfile()
        {
            // The ListAlert map is declared bare because the Alert map below includes it, so it
            // inherits that map's ProjId and Y/N member rules instead of repeating them.
            CreateMap<ListAlert, TableAlert>();
            // Include sends a runtime ListAlert given as an Alert to the derived map, and the
            // derived map reuses these member rules.
            CreateMap<Alert, TableAlert>()
                .Include<ListAlert, TableAlert>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsEmail, o => o.MapFrom(s => s.IsEmail ? "Y" : "N"))
                .ForMember(d => d.IsInbox, o => o.MapFrom(s => s.IsInbox ? "Y" : "N"))
                .ForMember(d => d.IsFax, o => o.MapFrom(s => s.IsFax ? "Y" : "N"));

            CreateMap<TableAlert, ListAlert>();
            // These members have no counterpart on TableAlert, so they are ignored. This keeps
            // configuration validation from reporting them as unmapped, and they keep their
            // default values after mapping.
            CreateMap<TableAlert, Alert>()
                .Include<TableAlert, ListAlert>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsEmail, o => o.MapFrom(s => s.IsEmail == "Y"))
                .ForMember(d => d.IsInbox, o => o.MapFrom(s => s.IsInbox == "Y"))
                .ForMember(d => d.IsFax, o => o.MapFrom(s => s.IsFax == "Y"))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.GroupType, o => o.Ignore())
                .ForMember(d => d.GroupId, o => o.Ignore())
                .ForMember(d => d.EntityName, o => o.Ignore())
                .ForMember(d => d.IsEmailForAllProjects, o => o.Ignore());

            CreateMap<ViewAlert, ListAlert>();
            // ViewAlert supplies UserName and GroupType by name, so only two members are ignored
            // here. A null GroupId becomes 0, so a missing group and group 0 look the same on the
            // Alert.
            CreateMap<ViewAlert, Alert>()
                .Include<ViewAlert, ListAlert>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsEmail, o => o.MapFrom(s => s.IsEmail == "Y"))
                .ForMember(d => d.IsInbox, o => o.MapFrom(s => s.IsInbox == "Y"))
                .ForMember(d => d.IsFax, o => o.MapFrom(s => s.IsFax == "Y"))
                .ForMember(d => d.GroupId, o => o.MapFrom(s => s.GroupId ?? 0))
                .ForMember(d => d.EntityName, o => o.Ignore())
                .ForMember(d => d.IsEmailForAllProjects, o => o.Ignore());

            CreateMap<ListAlert, ViewAlert>();
            CreateMap<Alert, ViewAlert>()
                .Include<ListAlert, ViewAlert>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsEmail, o => o.MapFrom(s => s.IsEmail ? "Y" : "N"))
                .ForMember(d => d.IsInbox, o => o.MapFrom(s => s.IsInbox ? "Y" : "N"))
                .ForMember(d => d.IsFax, o => o.MapFrom(s => s.IsFax ? "Y" : "N"));

            CreateMap<ViewBaseAlert, ListAlert>();
            // ViewBaseAlert maps GroupId by name with no null fallback, unlike the ViewAlert map
            // above.
            CreateMap<ViewBaseAlert, Alert>()
                .Include<ViewBaseAlert, ListAlert>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsEmail, o => o.MapFrom(s => s.IsEmail == "Y"))
                .ForMember(d => d.IsInbox, o => o.MapFrom(s => s.IsInbox == "Y"))
                .ForMember(d => d.IsFax, o => o.MapFrom(s => s.IsFax == "Y"))
                .ForMember(d => d.EntityName, o => o.Ignore())
                .ForMember(d => d.IsEmailForAllProjects, o => o.Ignore());

            CreateMap<ListAlert, ViewBaseAlert>();
            // Writing to either view shape uses the same ProjectId rename and Y/N encoding as the
            // table map.
            CreateMap<Alert, ViewBaseAlert>()
                .Include<ListAlert, ViewBaseAlert>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsEmail, o => o.MapFrom(s => s.IsEmail ? "Y" : "N"))
                .ForMember(d => d.IsInbox, o => o.MapFrom(s => s.IsInbox ? "Y" : "N"))
                .ForMember(d => d.IsFax, o => o.MapFrom(s => s.IsFax ? "Y" : "N"));
        }
    }
}
