/*
 * Converts ad hoc task records between the storage model and the view model in both directions.
 * Beyond the renamed project id, the flag and count members are rewritten on each pass, and some
 * members on each side are left unmapped, so they are not copied.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Declares no state; all of its work is the two map registrations made in the constructor.
    /// </summary>
    public class AgileTaskAdHocProfile : Profile
    {
        /// <summary>
        /// A round trip keeps values: a zero file count becomes null and then 0 again, and a true
        /// flag becomes "Y" and then true.
        /// </summary>
        public AgileTaskAdHocProfile()
        {
            // Storage keeps flags as "Y"/"N" strings and zero counts as null.
            CreateMap<AgileTaskAdHoc, ViewTasksAdHoc>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s=>s.ProjectId))
                .ForMember(d => d.IsOnActivityRpt, o => o.MapFrom(s=>s.IsOnActivityRpt?"Y":"N"))
                .ForMember(d => d.IsRecurring, o => o.MapFrom(s => s.IsRecurring ?"Y" : "N"))
                .ForMember(d => d.IsMeeting, o => o.MapFrom(s => s.IsMeeting ? "Y" : "N"))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?) null : s.NbrFiles))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?) null : s.NbrNotes))
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore());

            // Any flag value other than exactly "Y", including null or lowercase "y", reads as
            // false; a null count reads as 0.
            CreateMap<ViewTasksAdHoc, AgileTaskAdHoc>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s=>s.ProjId))
                .ForMember(d => d.IsOnActivityRpt, o => o.MapFrom(s=>s.IsOnActivityRpt=="Y"))
                .ForMember(d => d.IsRecurring, o => o.MapFrom(s=>s.IsRecurring=="Y"))
                .ForMember(d => d.IsMeeting, o => o.MapFrom(s=>s.IsMeeting=="Y"))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s=>s.NbrFiles??0))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s=>s.NbrNotes??0))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.AllNotes, o => o.Ignore());
        }
    }
}
