/*
 * Converts test-case records between the in-memory TestCase model and two database shapes,
 * ViewTestCase and TableTestCase, in both directions through AutoMapper. Reading from either
 * database shape renames ProjId to ProjectId, passes the nullable columns through, and leaves
 * TestCase members with no matching column unset. Writing back turns 0 and DateTime.MinValue into
 * null, so "not set" is stored as a database null. All four maps are registered when the profile
 * is built; members not named here are matched by AutoMapper's same-name convention.
 */
using System;

using AutoMapper;

using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// AutoMapper profile holding the four TestCase maps. A mapper configured with this profile can
    /// translate in any of the four declared directions, and only in those.
    /// </summary>
    public class TestCaseProfile : Profile
    {
        /// <summary>
        /// Registers every map at construction. Each ForMember either supplies a source expression
        /// where names or representations differ or marks a destination member as ignored. Every
        /// other member relies on matching names and compatible types, so renaming a property on
        /// one side silently stops it being copied unless a rule is added here.
        /// </summary>
        public TestCaseProfile()
        {
            // Reads a view row into the model. ProjId needs an explicit rule because the model
            // calls it ProjectId. Each `?? s.X` rule has the same expression on both sides of the
            // operator, so its result is simply the column's nullable value. CustomFields and
            // CustomValues are ignored, so the mapper never fills them from the row.
            CreateMap<ViewTestCase, TestCase>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? s.OwnerUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? s.AssigneeUserId))
                .ForMember(d => d.FolderId,  o => o.MapFrom(s => s.FolderId ?? s.FolderId))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? s.EstHrs))
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart ?? s.EstStart))
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish ?? s.EstFinish))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? s.PctComplete))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? s.ActHrs))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart ?? s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish ?? s.ActFinish))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? s.EstHrsRemaining))
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore());

            // Writes the model back to the view shape and undoes the defaults. A zero id, hour
            // count or percentage, or a DateTime.MinValue date, is stored as null. For example,
            // EstHrs 0 → null, EstHrs 2.5 → 2.5, and ActStart of DateTime.MinValue → null. A real
            // value of zero therefore cannot be stored: PctComplete 0 becomes null, and FolderId 0
            // is written as "no folder".
            CreateMap<TestCase, ViewTestCase>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? (int?)null : (int?)s.OwnerUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? (int?)null : (int?)s.AssigneeUserId))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? (int?)null : (int?)s.FolderId))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : (decimal?)s.EstHrs))
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstStart))
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstFinish))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (int?)null : (int?)s.PctComplete))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : (decimal?)s.ActHrs))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActFinish))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : (decimal?)s.EstHrsRemaining));

            // Reads a base-table row into the model with the same column rules as the view map.
            // The view map reads FolderIsActive from the row, but here it is ignored along with
            // the other TestCase members this map does not fill. Those members stay at whatever
            // the destination object already holds or its defaults. Ignoring them also keeps
            // AutoMapper's configuration validation from reporting them as unmapped.
            CreateMap<TableTestCase, TestCase>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? s.OwnerUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? s.AssigneeUserId))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? s.FolderId))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? s.EstHrs))
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart ?? s.EstStart))
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish ?? s.EstFinish))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? s.PctComplete))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? s.ActHrs))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart ?? s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish ?? s.ActFinish))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? s.EstHrsRemaining))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.FunctSpecTitle, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrTasks, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.Custom11, o => o.Ignore())
                .ForMember(d => d.Custom12, o => o.Ignore())
                .ForMember(d => d.Custom13, o => o.Ignore())
                .ForMember(d => d.Custom14, o => o.Ignore())
                .ForMember(d => d.Custom15, o => o.Ignore())
                .ForMember(d => d.Custom16, o => o.Ignore())
                .ForMember(d => d.Custom17, o => o.Ignore())
                .ForMember(d => d.Custom18, o => o.Ignore())
                .ForMember(d => d.Custom19, o => o.Ignore())
                .ForMember(d => d.Custom20, o => o.Ignore())
                .ForMember(d => d.Custom21, o => o.Ignore())
                .ForMember(d => d.Custom22, o => o.Ignore())
                .ForMember(d => d.Custom23, o => o.Ignore())
                .ForMember(d => d.Custom24, o => o.Ignore())
                .ForMember(d => d.Custom25, o => o.Ignore())
                .ForMember(d => d.Custom26, o => o.Ignore())
                .ForMember(d => d.Custom27, o => o.Ignore())
                .ForMember(d => d.Custom28, o => o.Ignore())
                .ForMember(d => d.Custom29, o => o.Ignore())
                .ForMember(d => d.Custom30, o => o.Ignore())
                .ForMember(d => d.Custom31, o => o.Ignore())
                .ForMember(d => d.Custom32, o => o.Ignore())
                .ForMember(d => d.Custom33, o => o.Ignore())
                .ForMember(d => d.Custom34, o => o.Ignore())
                .ForMember(d => d.Custom35, o => o.Ignore())
                .ForMember(d => d.Custom36, o => o.Ignore())
                .ForMember(d => d.Custom37, o => o.Ignore())
                .ForMember(d => d.Custom38, o => o.Ignore())
                .ForMember(d => d.Custom39, o => o.Ignore())
                .ForMember(d => d.Custom40, o => o.Ignore())
                .ForMember(d => d.Custom41, o => o.Ignore())
                .ForMember(d => d.Custom42, o => o.Ignore())
                .ForMember(d => d.Custom43, o => o.Ignore())
                .ForMember(d => d.Custom44, o => o.Ignore())
                .ForMember(d => d.Custom45, o => o.Ignore())
                .ForMember(d => d.Custom46, o => o.Ignore())
                .ForMember(d => d.Custom47, o => o.Ignore())
                .ForMember(d => d.Custom48, o => o.Ignore())
                .ForMember(d => d.Custom49, o => o.Ignore())
                .ForMember(d => d.Custom50, o => o.Ignore())
                .ForMember(d => d.Custom51, o => o.Ignore())
                .ForMember(d => d.Custom52, o => o.Ignore())
                .ForMember(d => d.Custom53, o => o.Ignore())
                .ForMember(d => d.Custom54, o => o.Ignore())
                .ForMember(d => d.Custom55, o => o.Ignore())
                .ForMember(d => d.Custom56, o => o.Ignore())
                .ForMember(d => d.Custom57, o => o.Ignore())
                .ForMember(d => d.Custom58, o => o.Ignore())
                .ForMember(d => d.Custom59, o => o.Ignore())
                .ForMember(d => d.Custom60, o => o.Ignore())
                .ForMember(d => d.Custom61, o => o.Ignore())
                .ForMember(d => d.Custom62, o => o.Ignore())
                .ForMember(d => d.Custom63, o => o.Ignore())
                .ForMember(d => d.Custom64, o => o.Ignore())
                .ForMember(d => d.Custom65, o => o.Ignore())
                .ForMember(d => d.Custom66, o => o.Ignore())
                .ForMember(d => d.Custom67, o => o.Ignore())
                .ForMember(d => d.Custom68, o => o.Ignore())
                .ForMember(d => d.Custom69, o => o.Ignore())
                .ForMember(d => d.Custom70, o => o.Ignore())
                .ForMember(d => d.Custom71, o => o.Ignore())
                .ForMember(d => d.Custom72, o => o.Ignore())
                .ForMember(d => d.Custom73, o => o.Ignore())
                .ForMember(d => d.Custom74, o => o.Ignore())
                .ForMember(d => d.Custom75, o => o.Ignore())
                .ForMember(d => d.Custom76, o => o.Ignore())
                .ForMember(d => d.Custom77, o => o.Ignore())
                .ForMember(d => d.Custom78, o => o.Ignore())
                .ForMember(d => d.Custom79, o => o.Ignore())
                .ForMember(d => d.Custom80, o => o.Ignore())
                .ForMember(d => d.Custom81, o => o.Ignore())
                .ForMember(d => d.Custom82, o => o.Ignore())
                .ForMember(d => d.Custom83, o => o.Ignore())
                .ForMember(d => d.Custom84, o => o.Ignore())
                .ForMember(d => d.Custom85, o => o.Ignore())
                .ForMember(d => d.Custom86, o => o.Ignore())
                .ForMember(d => d.Custom87, o => o.Ignore())
                .ForMember(d => d.Custom88, o => o.Ignore())
                .ForMember(d => d.Custom89, o => o.Ignore())
                .ForMember(d => d.Custom90, o => o.Ignore());

            // Writes the model to the base-table shape with the same zero/MinValue-to-null rules
            // as the view map. For example, AssigneeUserId 0 → null and EstFinish of
            // DateTime.MinValue → null. FolderIsActive has no rule here. FormatVersion is ignored,
            // so this map never sets it from the model and its value comes from the destination
            // object.
            CreateMap<TestCase, TableTestCase>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? (int?)null : (int?)s.OwnerUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? (int?)null : (int?)s.AssigneeUserId))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? (int?)null : (int?)s.FolderId))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : (decimal?)s.EstHrs))
                .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstStart))
                .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstFinish))
                .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (int?)null : (int?)s.PctComplete))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : (decimal?)s.ActHrs))
                .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActStart))
                .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActFinish))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : (decimal?)s.EstHrsRemaining))
                .ForMember(d => d.FormatVersion, o => o.Ignore());
        }
    }
}
