/*
 * Configures AutoMapper so that Defect, Requirement and ProjectTask records each become the same
 * TeamTaskBoardResponseSingle row, which lets one board list mix all three kinds of work item.
 * Each map copies the identity, assignment, status and hour fields as they are and stamps a fixed
 * EntityCode string, so callers can tell which source type a row came from. Each map also derives
 * nullable dates, a variance and an overdue flag. The three maps differ only in source type and
 * stamped code, so a rule changed in one must be repeated in the others to keep the board's rows
 * consistent.
 */
using System;
using AutoMapper;
using ralbeRio.Service.Entity.UI.TeamTaskBoard;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    public class TeamTaskBoardProfile : Profile
    {
        /// <summary>
        /// AutoMapper reads these maps once, when the profile is added to a mapper configuration.
        /// The MapFrom expressions run on every mapping, so DateTime.Today is read at mapping time,
        /// not at startup.
        /// </summary>
        public TeamTaskBoardProfile()
        {
            #region Defect

            // DateTime.MinValue stands for an unset date, so ActStart and ActFinish become null
            // instead of year one. Variance is computed only once PctComplete reaches 100. For
            // example, 8 estimated and 10 actual hours at 100 percent give 2, but the same hours
            // at 90 percent give 0. Overdue needs a set EstFinish strictly before today and no
            // ActFinish: a finish due yesterday with nothing finished is true, and one due today
            // is false.
            CreateMap<Defect, TeamTaskBoardResponseSingle>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCode.Defect.ToString()))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId))
                .ForMember(d => d.AssignedToName, o => o.MapFrom(s => s.AssignedToName))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? null : (DateTime?)s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? null : (DateTime?)s.ActFinish))
                .ForMember(d => d.Variance, o => o.MapFrom(s => s.PctComplete >= 100 ? (s.ActHrs - s.EstHrs) : 0))
                .ForMember(d => d.Overdue, o => o.MapFrom(s => s.EstFinish > DateTime.MinValue && s.EstFinish < DateTime.Today && s.ActFinish == DateTime.MinValue));

            #endregion

            #region Requirement

            // Uses the same date, variance and overdue rules as the Defect map, with only the
            // stamped EntityCode differing.
            CreateMap<Requirement, TeamTaskBoardResponseSingle>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCode.Requirement.ToString()))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId))
                .ForMember(d => d.AssignedToName, o => o.MapFrom(s => s.AssignedToName))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? null : (DateTime?)s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? null : (DateTime?)s.ActFinish))
                .ForMember(d => d.Variance, o => o.MapFrom(s => s.PctComplete >= 100 ? (s.ActHrs - s.EstHrs) : 0))
                .ForMember(d => d.Overdue, o => o.MapFrom(s => s.EstFinish > DateTime.MinValue && s.EstFinish < DateTime.Today && s.ActFinish == DateTime.MinValue));

            #endregion

            #region ProjectTask

            // Repeats the shared rules again, stamping the ProjectTask code so rows from this
            // source stay distinguishable on the board.
            CreateMap<ProjectTask, TeamTaskBoardResponseSingle>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCode.ProjectTask.ToString()))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId))
                .ForMember(d => d.AssignedToName, o => o.MapFrom(s => s.AssignedToName))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? null : (DateTime?)s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? null : (DateTime?)s.ActFinish))
                .ForMember(d => d.Variance, o => o.MapFrom(s => s.PctComplete >= 100 ? (s.ActHrs - s.EstHrs) : 0))
                .ForMember(d => d.Overdue, o => o.MapFrom(s => s.EstFinish > DateTime.MinValue && s.EstFinish < DateTime.Today && s.ActFinish == DateTime.MinValue));

            #endregion
        }
    }
}
