using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Maps automation records from the view and the table to the domain Automation and back,
    /// converting Y/N flags to booleans.
    /// </summary>
    public class AutomationsProfile : Profile
    {
        /// <summary>
        /// Only "Y" reads as true; "N", lowercase "y", null or any other value reads as false.
        /// </summary>
        public AutomationsProfile()
        {
            /* Mapping for ViewTestAutomations */
            CreateMap<ViewTestAutomation, Automation>()
                .ForMember(d => d.ScriptName, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.Attachment, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.UseMaven, o => o.MapFrom(s => s.UseMaven == "Y"))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                ;

            // Writing back, true becomes "Y" and false "N", and a ProjectId of 0 is stored as
            // null, so a null ProjId read as 0 round-trips unchanged.
            CreateMap<Automation, ViewTestAutomation>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? ("Y") : ("N")))
                .ForMember(d => d.UseMaven, o => o.MapFrom(s => s.UseMaven ? ("Y") : ("N")))
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?) null : s.ProjectId))
                ;


            /* Mapping for TableTestAutomations */
            CreateMap<TableTestAutomation, Automation>()
                .ForMember(d => d.Attachment, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.DateOpened, o => o.MapFrom(s => s.DateCreated))
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.ScriptName, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.FileName, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.FileFormatCode, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.LinkName, o => o.Ignore()) // since we don't any new value(s)
                .ForMember(d => d.RunInplaceDescription, o => o.MapFrom(s => s.RunInplace > 0 ? ("Run the test project in-place (if possible)") : ("Copy the test project to and run it in a temporary folder")))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.UseMaven, o => o.MapFrom(s => s.UseMaven == "Y"))
                .ForMember(d => d.ProjectId, o => o.Ignore()) // since we don't any new value(s)
                ;

            // Booleans become "Y" or "N"; FormatVersion is left untouched, so the table keeps
            // whatever value it already has.
            CreateMap<Automation, TableTestAutomation>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? ("Y") : ("N")))
                .ForMember(d => d.UseMaven, o => o.MapFrom(s => s.UseMaven ? ("Y") : ("N")))
                .ForMember(d => d.FormatVersion, o => o.Ignore()) // since we don't any new value(s)
                ;
        }
    }
}
