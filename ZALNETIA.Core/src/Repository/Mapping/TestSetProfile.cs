/*
 * Converts test sets between the TestSet domain object and two flat row shapes, ViewTestSet and
 * TableTestSet, in both directions, by registering four AutoMapper maps in one profile. Going out
 * to a row, zero ids and counts and DateTime.MinValue dates become null, booleans become "Y"/"N"
 * strings and the parameter array is serialised to JSON with ServiceStack. Coming back, the same
 * conventions are reversed: nulls become 0 or DateTime.MinValue, only an exact "Y" reads as true
 * and the JSON is parsed back into an array before SetOrder runs on it. The two inbound maps share
 * the same parameter-parsing lambda.
 */
using System;
using System.Linq;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;
using ServiceStack.Text;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common;

namespace ZALNETIA.Core.Repository.Mapping
{
  /// <summary>
  /// Holds no state of its own; the maps exist only once AutoMapper builds a configuration that
  /// includes this profile, and they are fixed from then on.
  /// </summary>
  public class TestSetProfile : Profile
  {
    /// <summary>
    /// Registers all four maps; their order does not matter because each one is keyed by its own
    /// source and destination types.
    /// </summary>
    public TestSetProfile()
    {
      // Domain to view row, where 0 and DateTime.MinValue stand for "not set" and become null. For
      // example, an AssigneeUserId of 0 maps to null and 42 stays 42. An EstStart of
      // DateTime.MinValue maps to null, and any other date is copied. A PctComplete of 0, unlike
      // the ids, is copied as it is. The FolderIsActive, IsActive, IsSequential and AllowRun flags
      // become "Y" or "N". TestSetParams is written as a JSON string with ServiceStack's ToJson.
      // FormatVersion is ignored, so it keeps whatever the new ViewTestSet instance starts with.
      this.CreateMap<TestSet, ViewTestSet>()
        .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
        .ForMember(d => d.NbrSchedules, o => o.Ignore())
        .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId))
        .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
        .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId))
        .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? (int?)null : (int?)s.ImportId))
        .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? (int?)null : (int?)s.AssigneeUserId))
        .ForMember(d => d.LastRunByUserId, o => o.MapFrom(s => s.LastRunByUserId == 0 ? (int?)null : (int?)s.LastRunByUserId))
        .ForMember(d => d.AvgRunTime, o => o.MapFrom(s => s.AvgRunTime == 0 ? (int?)null : (int?)s.AvgRunTime))
        .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete))
        .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs))
        .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs))
        .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining))
        .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId == 0 ? (int?)null : s.HostId))
        .ForMember(d => d.LastRunReleaseId, o => o.MapFrom(s => s.LastRunReleaseId == 0 ? (int?)null : (int?)s.LastRunReleaseId))
        .ForMember(d => d.LastRunTestConfigId, o => o.MapFrom(s => s.LastRunTestConfigId == 0 ? (int?)null : (int?)s.LastRunTestConfigId))
        .ForMember(d => d.NbrSchedules, o => o.MapFrom(s => s.NbrSchedules == 0 ? (int?)null : (int?)s.NbrSchedules))
        .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstStart))
        .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstFinish))
        .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActStart))
        .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActFinish))
        .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.LastRunDate))
        .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
        .ForMember(d => d.IsSequential, o => o.MapFrom(s => s.IsSequential ? "Y" : "N"))
        .ForMember(d => d.AllowRun, o => o.MapFrom(s => s.AllowRun ? "Y" : "N"))
        .ForMember(d => d.TestSetParams, o => o.MapFrom(s => s.TestSetParams.ToJson()))
        .ForMember(d => d.FormatVersion, o => o.Ignore())
        ;

      // View row to domain, undoing the outbound conventions: null ints become 0 and null dates
      // become DateTime.MinValue, so a null AvgRunTime reads back as 0 and 0 written out again
      // becomes null. The flags compare ordinally and case-sensitively with "Y", so "y", "N" or
      // null all give false. FolderIsActive is the one exception: a null value counts as true.
      // CustomFields and CustomValues are ignored, so they keep the values of the TestSet being
      // filled.
      this.CreateMap<ViewTestSet, TestSet>()
        .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
        .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
        .ForMember(d => d.CustomFields, o => o.Ignore())
        .ForMember(d => d.CustomValues, o => o.Ignore())
        .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
        .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null ? true : false))
        .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
        .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
        .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
        .ForMember(d => d.LastRunByUserId, o => o.MapFrom(s => s.LastRunByUserId ?? 0))
        .ForMember(d => d.AvgRunTime, o => o.MapFrom(s => s.AvgRunTime ?? 0))
        .ForMember(d => d.PctComplete, o => o.MapFrom(s => s.PctComplete ?? 0))
        .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs ?? 0))
        .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs ?? 0))
        .ForMember(d => d.LastRunTestConfigId, o => o.MapFrom(s => s.LastRunTestConfigId ?? 0))
        .ForMember(d => d.LastRunReleaseId, o => o.MapFrom(s => s.LastRunReleaseId ?? 0))
        .ForMember(d => d.NbrSchedules, o => o.MapFrom(s => s.NbrSchedules ?? 0))
        .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart ?? DateTime.MinValue))
        .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish ?? DateTime.MinValue))
        .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart ?? DateTime.MinValue))
        .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish ?? DateTime.MinValue))
        .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate ?? DateTime.MinValue))
        .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
        .ForMember(d => d.IsSequential, o => o.MapFrom(s => s.IsSequential == "Y"))
        .ForMember(d => d.AllowRun, o => o.MapFrom(s => s.AllowRun == "Y"))
        .ForMember(d => d.TestSetParams, o => o.MapFrom((table, entity) =>
                                                    {
                                                      // Here "table" is the ViewTestSet source and
                                                      // "entity" is the TestSet being filled. The JSON
                                                      // text from the row is turned back into
                                                      // TestParameterDefinition[], which the TestSet →
                                                      // ViewTestSet map wrote with ToJson.
                                                      var parameters = table.TestSetParams.FromJsonSafe<TestParameterDefinition[]>();
                                                      // SetOrder runs only when parsing produced a
                                                      // non-null array with at least one element, so a
                                                      // null or empty array is never passed to it.
                                                      if (parameters != null && parameters.Any())
                                                        parameters.SetOrder();
                                                      // The result goes into TestSetParams unchanged, so a
                                                      // null or empty array from parsing reaches the
                                                      // TestSet as it is.
                                                      return parameters;
                                                    }))
        ;


      // Domain to table row, with fewer conversions than the view map. Only IsActive and
      // IsSequential become "Y"/"N", and only the four Est/Act dates turn DateTime.MinValue into
      // null. A HostId of 0 gives a null DefaultHostId. Members not listed here are matched by
      // name under AutoMapper's default conventions. TestSetParams is serialised to JSON in the
      // same way as for the view.
      this.CreateMap<TestSet, TableTestSet>()
        .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
        .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
        .ForMember(d => d.IsSequential, o => o.MapFrom(s => s.IsSequential ? "Y" : "N"))
        .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstStart))
        .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.EstFinish))
        .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActStart))
        .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish == DateTime.MinValue ? (DateTime?)null : (DateTime?)s.ActFinish))
        .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId == 0 ? (int?)null : s.HostId))
        .ForMember(d => d.TestSetParams, o => o.MapFrom(s => s.TestSetParams.ToJson()))
        .ForMember(d => d.FormatVersion, o => o.Ignore())
        ;

      // Table row to domain: the reverse of the map above, plus a long list of ignored members.
      // Ignored members are not set by AutoMapper, so they keep the values of the TestSet being
      // filled. Listing them also stops configuration validation from reporting them as unmapped
      // destination members. A TestSet that goes to TableTestSet and back therefore loses values
      // such as LastRunDate, AvgRunTime and AllowRun. EstStart with DateTime.MinValue still comes
      // back intact, because it passes through null on the way out and back.
      this.CreateMap<TableTestSet, TestSet>()
        .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
        .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
        .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
        .ForMember(d => d.IsSequential, o => o.MapFrom(s => s.IsSequential == "Y"))
        .ForMember(d => d.EstStart, o => o.MapFrom(s => s.EstStart ?? DateTime.MinValue))
        .ForMember(d => d.EstFinish, o => o.MapFrom(s => s.EstFinish ?? DateTime.MinValue))
        .ForMember(d => d.ActStart, o => o.MapFrom(s => s.ActStart ?? DateTime.MinValue))
        .ForMember(d => d.ActFinish, o => o.MapFrom(s => s.ActFinish ?? DateTime.MinValue))
        .ForMember(d => d.TestSetParams, o => o.MapFrom((table, entity) =>
                                                    {
                                                      // Same parsing as the view-to-domain map: "table" is
                                                      // the TableTestSet source and "entity" is the
                                                      // TestSet being filled.
                                                      var parameters = table.TestSetParams.FromJsonSafe<TestParameterDefinition[]>();
                                                      // As in the view map, an empty or null result skips
                                                      // SetOrder, and only a non-empty array is passed to
                                                      // it.
                                                      if (parameters != null && parameters.Any())
                                                        parameters.SetOrder();
                                                      // Whatever parsing produced, including null, is
                                                      // assigned to TestSetParams; there is no fallback to
                                                      // an empty array.
                                                      return parameters;
                                                    }))
        .ForMember(d => d.DefaultHostName, o => o.Ignore())
        .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
        .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
        .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
        .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
        .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
        .ForMember(d => d.NbrLinkedTestSchedules, o => o.Ignore())
        .ForMember(d => d.ProjName, o => o.Ignore())
        .ForMember(d => d.FolderName, o => o.Ignore())
        .ForMember(d => d.FolderIsActive, o => o.Ignore())
        .ForMember(d => d.AssignedToName, o => o.Ignore())
        .ForMember(d => d.UserName, o => o.Ignore())
        .ForMember(d => d.OwnerName, o => o.Ignore())
        .ForMember(d => d.NbrTests, o => o.Ignore())
        .ForMember(d => d.LastRunStatus, o => o.Ignore())
        .ForMember(d => d.LastRunDate, o => o.Ignore())
        .ForMember(d => d.LastRunByUserId, o => o.Ignore())
        .ForMember(d => d.LastRunByUserName, o => o.Ignore())
        .ForMember(d => d.NbrTimesRun, o => o.Ignore())
        .ForMember(d => d.AvgRunTime, o => o.Ignore())
        .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
        .ForMember(d => d.NotesDescription, o => o.Ignore())
        .ForMember(d => d.NbrEscalations, o => o.Ignore())
        .ForMember(d => d.DateLastEscalated, o => o.Ignore())
        .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
        .ForMember(d => d.LastEscalationRule, o => o.Ignore())
        .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
        .ForMember(d => d.NbrFiles, o => o.Ignore())
        .ForMember(d => d.NbrNotes, o => o.Ignore())
        .ForMember(d => d.NbrEvents, o => o.Ignore())

        .ForMember(d => d.LastRunReleaseId, o => o.Ignore())
        .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
        .ForMember(d => d.LastRunTestConfigId, o => o.Ignore())
        .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
        .ForMember(d => d.AllowRun, o => o.Ignore())
        .ForMember(d => d.NbrSchedules, o => o.Ignore())

        .ForMember(d => d.CustomFields, o => o.Ignore())
        .ForMember(d => d.CustomValues, o => o.Ignore())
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
        .ForMember(d => d.Custom90, o => o.Ignore())
        ;
    }
  }
}
