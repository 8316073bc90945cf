/*
 * Defines the AutoMapper conversions between the Test domain object and its two database shapes,
 * the TableTest row and the ViewTest row, one map in each direction for each shape. Reading a row
 * turns "Y"/"N" text flags into booleans. It turns nullable ids and dates into 0 or
 * DateTime.MinValue, and it parses the TestParams JSON text into an ordered array of parameter
 * definitions. Writing back reverses these rules, so 0 and MinValue become null again and booleans
 * become "Y" or "N". The table-to-domain map leaves every aggregate, lookup-name and custom-field
 * member unmapped, while the view map fills those that the view row carries.
 */
using AutoMapper;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System.Linq;

namespace ZALNETIA.Core.Repository.Mapping
{
    public partial class TestProfile : Profile
    {

        /// <summary>
        /// All four maps are registered here, so they take effect once AutoMapper loads this
        /// profile into its configuration; adding a property to Test that has no matching source
        /// member needs either a MapFrom or an Ignore in the relevant map.
        /// </summary>
        public TestProfile()
        {

            // Maps a raw table row to the domain Test. HostId and ProjectId come from differently
            // named columns. Only the exact text "Y" gives true for IsActive and IsTokenized, so
            // "N", null or "y" all give false. A null FolderId becomes 0. The long run of Ignore
            // calls covers counts, last-run details, display names, steps and Custom11 to
            // Custom90, which this map never assigns.
            CreateMap<TableTest, Test>()
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.TestStep, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.TestParams, o => o.MapFrom((table, entity) =>
                {
                    // Reads the TestParams column as JSON into an array of parameter definitions;
                    // the check below allows for this yielding null.
                    var parsedTp = table.TestParams.FromJsonSafe<TestParameterDefinition[]>();
                    // SetOrder is called only for a non-null array with at least one element, so a
                    // null parse result or an empty array is passed on untouched.
                    if (parsedTp != null && parsedTp.Any())
                    {
                        // Runs on the parsed array before it is assigned, so the Test receives the
                        // array after SetOrder has been applied, not the order as stored.
                        parsedTp.SetOrder();
                    }
                    // The value assigned to Test.TestParams is this same array instance: null when
                    // the parse gave null, empty when the JSON held no definitions.
                    return parsedTp;
                }))
                .ForMember(d => d.NbrLinkedProjectTasks, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedReleases, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSchedules, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.IsAutomated, o => o.Ignore())
                .ForMember(d => d.NbrSteps, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.NbrPassStatus, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrFailStatus, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.AvgRunTime, o => o.Ignore())
                .ForMember(d => d.AvgRunTimeFormated, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.LastRunByUserId, o => o.Ignore())
                .ForMember(d => d.LastRunDate, o => o.Ignore())
                .ForMember(d => d.LastRunStatus, o => o.Ignore())
                .ForMember(d => d.LastRunTestSet, o => o.Ignore())
                .ForMember(d => d.LastRunTestSetTitle, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.LastRunByName, o => o.Ignore())
                .ForMember(d => d.Steps, o => o.Ignore())
                .ForMember(d => d.ExpectedResult, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigId, o => o.Ignore())
                .ForMember(d => d.LastRunTestConfigName, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseId, o => o.Ignore())
                .ForMember(d => d.LastRunReleaseName, o => o.Ignore())
                .ForMember(d => d.ScriptName, o => o.Ignore())
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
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
                .ForMember(d => d.DefaultHostName, o => o.Ignore())
                .ForMember(d => d.NbrSchedules, o => o.Ignore())
                .ForMember(d => d.NbrAutomations, o => o.Ignore());




            // Maps a domain Test back to a table row for saving, undoing the read rules. Booleans
            // become "Y" or "N", and FolderId and HostId of 0 are stored as null. For example, a
            // row read with FolderId null gives Test.FolderId 0, which is written back as null. A
            // row with IsActive null is read as false and written back as "N", not null.
            // TestParams text is built by MapTestParams from the whole Test. FormatVersion is not
            // set by this map.
            CreateMap<Test, TableTest>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId == 0 ? null : s.HostId))
                .ForMember(d => d.TestParams, o => o.MapFrom((s, d) => MapTestParams(s)))
                .ForMember(d => d.FormatVersion, o => o.Ignore());



            // Maps a view row to the domain Test and, unlike the table map, fills the view's
            // joined and computed columns that match Test members by name. Nullable ids and counts
            // fall back to 0, and the two nullable dates fall back to DateTime.MinValue, so 0 and
            // MinValue mean absent on the domain side. FolderIsActive is true for "Y" and also for
            // null, so a test with no folder value is treated as in an active folder. IsAutomated
            // follows the same exact "Y" rule as the other flags.
            CreateMap<ViewTest, Test>()
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.TestStep, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated == "Y"))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreateUserId ?? 0))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
                .ForMember(d => d.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId ?? 0))
                .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured ?? 0))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                .ForMember(d => d.ScriptSourceId, o => o.MapFrom(s => s.ScriptSourceId ?? 0))
                .ForMember(d => d.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated ?? System.DateTime.MinValue))
                .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate ?? System.DateTime.MinValue))
                .ForMember(d => d.TestParams, o => o.MapFrom((table, entity) =>
                {
                    // Same JSON parsing as in the table map: the view's TestParams text is read
                    // into an array of parameter definitions, which may be null.
                    var parsedTp = table.TestParams.FromJsonSafe<TestParameterDefinition[]>();
                    // Skips SetOrder for a null result or an empty array; either is returned as it
                    // came from the parse.
                    if (parsedTp != null && parsedTp.Any())
                    {
                        // Applies SetOrder to the parsed array in place before it is returned,
                        // matching what the table map does, so Tests read from either source get
                        // their parameters through the same steps.
                        parsedTp.SetOrder();
                    }
                    // Returns the parsed array, or null, as the value of Test.TestParams.
                    return parsedTp;
                }));



            // Maps a domain Test to a view row, reversing the view read rules. Every id or count
            // that was defaulted to 0 goes back to null, and DateTime.MinValue dates go back to
            // null. So a real value of 0 or MinValue cannot be told apart from a missing one.
            // FolderIsActive is written as "Y" or "N", so a null read in as true comes back as
            // "Y". HostId of 0 becomes a null DefaultHostId. TestParams text again comes from
            // MapTestParams, and FormatVersion is left unmapped.
            CreateMap<Test, ViewTest>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"))
                .ForMember(d => d.IsAutomated, o => o.MapFrom(s => s.IsAutomated ? "Y" : "N"))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?)s.OwnerUserId))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreateUserId == 0 ? null : (int?)s.CreateUserId))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId == 0 ? null : (int?)s.OriginalId))
                .ForMember(d => d.LastEscalationRuleId, o => o.MapFrom(s => s.LastEscalationRuleId == 0 ? null : s.LastEscalationRuleId))
                .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured == 0 ? null : (int?)s.NbrFilesNotSecured))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? null : (int?)s.ImportId))
                .ForMember(d => d.ScriptSourceId, o => o.MapFrom(s => s.ScriptSourceId == 0 ? null : (int?)s.ScriptSourceId))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId == 0 ? null : (int?)s.HostId))
                .ForMember(d => d.DateLastEscalated, o => o.MapFrom(s => s.DateLastEscalated == System.DateTime.MinValue ? null : s.DateLastEscalated))
                .ForMember(d => d.LastRunDate, o => o.MapFrom(s => s.LastRunDate == System.DateTime.MinValue ? null : (System.DateTime?)s.LastRunDate))
                .ForMember(d => d.TestParams, o => o.MapFrom((s, d) => MapTestParams(s)))
                .ForMember(d => d.FormatVersion, o => o.Ignore());



        }

    }
}
