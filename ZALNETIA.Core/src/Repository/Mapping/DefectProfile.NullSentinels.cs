/*
 * Registers the AutoMapper maps that move a Defect to and from the bug table and the two bug
 * views, converting between nullable columns and the plain values Defect holds. All the work is in
 * the constructor, which runs once when the profile is added to a configuration; every later Map
 * call uses the maps it registers. Each view has one read map and one write map. Each map lists
 * only the members whose names or null handling differ, and the rest match by name. The ViewBug
 * and ViewBugsTruncated pairs repeat the same member rules and differ only in DataTruncated, so
 * they stay consistent only when edited together.
 */
using System;
using AutoMapper;

using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.Mapping.Utils;


namespace ZALNETIA.Core.Repository.Mapping
{
   public partial class DefectProfile : Profile
   {
      /// <summary>
      /// Only the three members listed on the TableBug map become null on write. For example, a
      /// Defect with EstHrs 2.5, EstHrsRemaining 0 and PctComplete 40 is written as EstHrs 2.5,
      /// EstHrsRemaining null and PctComplete 40. The TableBugsDeleted map reads the other way: a
      /// deleted row with EstHrs null and ActHrs 3 gives a Defect with EstHrs 0 and ActHrs 3. Every
      /// other member of both maps is matched by name alone.
      /// </summary>
      public DefectProfile()
      {
         // Zero estimates and zero percent complete are written as null, so a row can't tell "not
         // set" from a real zero. A 0.0m estimate is stored as null.
         CreateMap<Defect, TableBug>()
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
                 .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (byte?)null : (byte?)s.PctComplete));

         // Reading back, null hours become 0, so a null column and a zero column load the same
         // way.
         CreateMap<TableBugsDeleted, Defect>()
                 .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0))
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0));

         // Reads go through the views (ViewBugsTruncated for lists, ViewBug for single defects and
         // filters), which name the project ProjId and the creator OpenedBy. As in the other
         // profiles, nulls become the domain sentinels (DateTime.MinValue, 0, Guid.Empty) on read
         // and are written back as nulls; a folder row that is missing counts as active.
         // CustomValues is ignored so the Custom1..Custom90 members alone carry the custom values.
         CreateMap<ViewBug, Defect>()
                 .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                 .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy))
                 .ForMember(d => d.DateResolved, o => o.MapFrom(s => s.DateResolved ?? DateTime.MinValue))
                 .ForMember(d => d.DateClosed, o => o.MapFrom(s => s.DateClosed ?? DateTime.MinValue))
                 .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                 .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                 .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
                 .ForMember(d => d.TestCaseId, o => o.MapFrom(s => s.TestCaseId ?? 0))
                 .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0))
                 .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0))
                 .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart ?? DateTime.MinValue))
                 .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish ?? DateTime.MinValue))
                 .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart ?? DateTime.MinValue))
                 .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish ?? DateTime.MinValue))
                 .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0))
                 .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                 .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                 .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents ?? 0))
                 .ForMember(d => d.NbrTasks, o => o.MapFrom(s => s.NbrTasks ?? 0))
                 .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                 .ForMember(d => d.ActionId, o => o.MapFrom(s => s.ActionId ?? Guid.Empty))
                 .ForMember(d => d.CustomValues, o => o.Ignore())
                 .ForMember(d => d.CustomFields, o => o.Ignore())
                 .ForMember(d => d.DataTruncated, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedTests, o => o.Ignore());

         // Writes a Defect into a ViewBug by reversing the read map member for member.
         // DateTime.MinValue dates, zero ids, counts and hours, and Guid.Empty become null, and
         // FolderIsActive true or false becomes "Y" or "N". So a row read with FolderIsActive null
         // is written back as "Y", and a row read with "y", which is not equal to "Y", is written
         // back as "N". Only CustomValues is excluded; every other ViewBug member is filled by
         // name or by the rules here.
         CreateMap<Defect, ViewBug>()
                 .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                 .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                 .ForMember(d => d.DateResolved, o => o.MapFrom(s => s.DateResolved == DateTime.MinValue ? (DateTime?)null : s.DateResolved))
                 .ForMember(d => d.DateClosed, o => o.MapFrom(s => s.DateClosed == DateTime.MinValue ? (DateTime?)null : s.DateClosed))
                 .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? (DateTime?)null : s.DateCreated))
                 .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? (int?)null : s.UpdateUserId))
                 .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? (int?)null : s.OwnerUserId))
                 .ForMember(d => d.TestCaseId, o => o.MapFrom(s => s.TestCaseId == 0 ? (int?)null : s.TestCaseId))
                 .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? (int?)null : s.FolderId))
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                 .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
                 .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : s.EstStart))
                 .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : s.EstFinish))
                 .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart))
                 .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish))
                 .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (byte?)null : (byte?)s.PctComplete))
                 .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : s.NbrFiles))
                 .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : s.NbrNotes))
                 .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents == 0 ? (int?)null : s.NbrEvents))
                 .ForMember(d => d.NbrTasks, o => o.MapFrom(s => s.NbrTasks == 0 ? (int?)null : s.NbrTasks))
                 .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                 .ForMember(d => d.ActionId, o => o.MapFrom(s => s.ActionId == Guid.Empty ? (Guid?)null : s.ActionId))
                 .ForMember(d => d.CustomValues, o => o.Ignore());

         // Reads a list row by the same rules as a ViewBug row, plus DataTruncated, where a null
         // column becomes false. The Ignore entries keep CustomValues, CustomFields and the
         // NbrLinked counts out of the mapping. AutoMapper therefore neither sets them from the
         // row nor reports them as unmapped when the configuration is validated, and after Map
         // they hold whatever the Defect already had. The ViewBug read map ignores DataTruncated,
         // so only this map ever sets it.
         CreateMap<ViewBugsTruncated, Defect>()
                 .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                 .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy))
                 .ForMember(d => d.DateResolved, o => o.MapFrom(s => s.DateResolved ?? DateTime.MinValue))
                 .ForMember(d => d.DateClosed, o => o.MapFrom(s => s.DateClosed ?? DateTime.MinValue))
                 .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                 .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                 .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
                 .ForMember(d => d.TestCaseId, o => o.MapFrom(s => s.TestCaseId ?? 0))
                 .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0))
                 .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining ?? 0))
                 .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart ?? DateTime.MinValue))
                 .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish ?? DateTime.MinValue))
                 .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart ?? DateTime.MinValue))
                 .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish ?? DateTime.MinValue))
                 .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0))
                 .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                 .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                 .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents ?? 0))
                 .ForMember(d => d.NbrTasks, o => o.MapFrom(s => s.NbrTasks ?? 0))
                 .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                 .ForMember(d => d.ActionId, o => o.MapFrom(s => s.ActionId ?? Guid.Empty))
                 .ForMember(d => d.DataTruncated, o => o.MapFrom(s => s.DataTruncated ?? false))
                 .ForMember(d => d.CustomValues, o => o.Ignore())
                 .ForMember(d => d.CustomFields, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                 .ForMember(d => d.NbrLinkedTests, o => o.Ignore());

         // Writes a Defect back into the truncated list shape with the same null rules as the
         // ViewBug write map. DataTruncated is the exception: it goes through a bool? cast with no
         // sentinel check, so false is written as false, not null. A row read with DataTruncated
         // null is therefore written back as false.
         CreateMap<Defect, ViewBugsTruncated>()
                 .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                 .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                 .ForMember(d => d.DateResolved, o => o.MapFrom(s => s.DateResolved == DateTime.MinValue ? (DateTime?)null : s.DateResolved))
                 .ForMember(d => d.DateClosed, o => o.MapFrom(s => s.DateClosed == DateTime.MinValue ? (DateTime?)null : s.DateClosed))
                 .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? (DateTime?)null : s.DateCreated))
                 .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? (int?)null : s.UpdateUserId))
                 .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? (int?)null : s.OwnerUserId))
                 .ForMember(d => d.TestCaseId, o => o.MapFrom(s => s.TestCaseId == 0 ? (int?)null : s.TestCaseId))
                 .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? (int?)null : s.FolderId))
                 .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                 .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
                 .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
                 .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : s.EstStart))
                 .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : s.EstFinish))
                 .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : s.ActStart))
                 .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : s.ActFinish))
                 .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete == 0 ? (byte?)null : (byte?)s.PctComplete))
                 .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : s.NbrFiles))
                 .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : s.NbrNotes))
                 .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents == 0 ? (int?)null : s.NbrEvents))
                 .ForMember(d => d.NbrTasks, o => o.MapFrom(s => s.NbrTasks == 0 ? (int?)null : s.NbrTasks))
                 .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                 .ForMember(d => d.ActionId, o => o.MapFrom(s => s.ActionId == Guid.Empty ? (Guid?)null : s.ActionId))
                 .ForMember(d => d.DataTruncated, o => o.MapFrom(s => (bool?)s.DataTruncated))
                 .ForMember(d => d.CustomValues, o => o.Ignore());
      }
   }
}
