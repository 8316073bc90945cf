/*
 * Registers AutoMapper maps in both directions between the TestVersion domain object and two
 * stored shapes: a history table row and a history view row. Flags travel as "Y"/"N" strings and
 * TestParams as JSON text that is parsed back into an ordered TestParameterDefinition array.
 * Destination members marked Ignore are never set by these maps, so they keep their default values
 * unless other code fills them.
 */
using System.Linq;
using AutoMapper;
using ServiceStack.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestVersionProfile: Profile
    {
        /// <summary>
        /// AutoMapper only picks up maps that are created in the profile constructor, so any new
        /// map or member rule belongs here.
        /// </summary>
        public TestVersionProfile()
        {
            // Renames ProjectId to ProjId and writes IsActive as "Y" or "N", so true becomes "Y".
            // TestParams is serialized to a JSON string. FormatVersion is left unset.
            CreateMap<TestVersion, TableTestVersionHistory>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y":"N"))
                .ForMember(d => d.TestParams, o=>o.MapFrom(t=>t.TestParams.ToJson()))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;

            // Reading back, only an exact "Y" gives true; "y", "N", empty or null all give false.
            // The long Ignore list covers TestVersion members the table row does not supply, so
            // after this map they are default values.
            CreateMap<TableTestVersionHistory, TestVersion>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.TestParams,
                    o => o.MapFrom((table, entity) =>
                    {
                        // The parsed array may be null, so the next line checks for null before
                        // using it.
                        var parms = table.TestParams.FromJsonSafe<TestParameterDefinition[]>();
                        // The null test must come first, because calling Any on a null array would
                        // throw; the && stops evaluation before Any is reached.
                        if (parms != null && parms.Any())
                        {
                            // SetOrder runs only on a non-null, non-empty array.
                            parms.SetOrder();
                        }
                        // A null or empty array is returned unchanged, so TestVersion.TestParams
                        // can end up null.
                        return parms;
                    }))
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.LastRunByName, o => o.Ignore())
                .ForMember(d => d.NbrTestRuns, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.IsCurrentVersion, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.TokenFileTitle, o => o.Ignore())
                .ForMember(d => d.TestTokens, o => o.Ignore())
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.NbrFailStatus, o => o.Ignore())
                .ForMember(d => d.NbrPassStatus, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.LastRunByUserId, o => o.Ignore())
                .ForMember(d => d.LastRunTestSet, o => o.Ignore())
                .ForMember(d => d.LastRunTestSetTitle, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigId, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseId, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
                .ForMember(d => d.NbrSteps, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.ScriptName, o => o.Ignore())
                .ForMember(d => d.NbrSchedules, o => o.Ignore())
                .ForMember(d => d.NbrAutomations, o => o.Ignore())
                .ForMember(d => d.IsAutomated, o => o.Ignore())
                .ForMember(d => d.TestStepVersions, o => o.Ignore())
                ;
            

            // Unlike the table map, the view also carries AllowDelete, IsCurrentVersion,
            // IsTokenized and IsAutomated, and each is written as "Y"/"N" in the same way as
            // IsActive.
            CreateMap<TestVersion, ViewTestVersionHistory>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.AllowDelete, o => o.MapFrom(s => s.AllowDelete ? "Y" : "N"))
                .ForMember(d => d.IsCurrentVersion, o => o.MapFrom(s => s.IsCurrentVersion ? "Y" : "N"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated ? "Y" : "N"))
                .ForMember(d => d.TestParams, o => o.MapFrom(t => t.TestParams.ToJson()))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;

            // Converts each of the five flags back with an exact "Y" comparison. TestStepVersions
            // and CustomValues are left unset.
            CreateMap<ViewTestVersionHistory, TestVersion>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.AllowDelete, o => o.MapFrom(s => s.AllowDelete == "Y"))
                .ForMember(d => d.IsCurrentVersion, o => o.MapFrom(s => s.IsCurrentVersion == "Y"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated == "Y"))
                .ForMember(d => d.TestParams,
                    o => o.MapFrom((table, entity) =>
                    {
                        // Uses the same parse, null check and ordering as the table map, so any
                        // change to one should be made to the other as well.
                        var parms = table.TestParams.FromJsonSafe<TestParameterDefinition[]>();
                        if (parms != null && parms.Any())
                        {
                            parms.SetOrder();
                        }
                        // As in the table map, an empty or null result is passed through without
                        // SetOrder.
                        return parms;
                    }))
                .ForMember(d => d.TestStepVersions, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;
        }


    }
}
