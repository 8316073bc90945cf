/*
 * Serves the column chooser of the test runner grid. Get builds the available columns from a fixed
 * list of built-in fields plus the test custom fields enabled for test runs in the project. It
 * then returns either all of them or the user's saved selection, in saved order and with saved
 * widths applied. The two Post overloads check incoming column names against the built-in fields
 * plus the enabled custom fields. They store the selection, or a width map, as preferences keyed
 * by app code, project, department and user. Get reads back the formats those Posts write: a ",
 * "-joined name list under "TestRunner-Fields" and a JSON name-to-width object under
 * "TestRunner-Fields-Widths".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.Fields;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Text;

namespace ralbeRio.Service.TestRunner
{
    /// <summary>
    /// Test Runner Test Filed Chooser service
    /// POST - Save the fields in the grid
    /// Get - Get the test fields
    /// </summary>
    public class TestFieldService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ZALNETIA.Common.Contracts.IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ICustomFieldManager _customFieldManager;
        private readonly IMetadataManager _metadataManager;

        // fields that are shown in grid
        private readonly IEnumerable<Metadata> _testFields = new List<Metadata>
        {
            new Metadata {Name = "Seq", Caption = "Seq", ColWidth = 50},
            new Metadata {Name = "TestName", Caption = "Test Name", ColWidth = 100},
            new Metadata {Name = "RunByUserName", Caption = "Assigned To", ColWidth = 100},
            new Metadata {Name = "TestHost", Caption = "Run by Host", ColWidth = 100},
            new Metadata {Name = "IsStoppedOnFail", Caption = "Stop on Failure?", ColWidth = 100},
            new Metadata {Name = "StatusCode", Caption = "Run Status", ColWidth = 100},
            new Metadata {Name = "TestId", Caption = "Test Id", ColWidth = 50},
            new Metadata {Name = "RunTime", Caption = "Run Time", ColWidth = 100},
            new Metadata {Name = "LastRunDate", Caption = "Date Last Run", ColWidth = 150},
            new Metadata {Name = "LastRunByName", Caption = "Last Run By", ColWidth = 150},
            new Metadata {Name = "LastRunStatus", Caption = "Last Run Status", ColWidth = 100},
            new Metadata {Name = "TestRunId", Caption = "Test Run Id", ColWidth = 50},
            new Metadata {Name = "TestRunItemId", Caption = "Test Run Item Id", ColWidth = 50},
            new Metadata {Name = "TestSetId", Caption = "Test Set Id", ColWidth = 50},
            new Metadata {Name = "TestSetName", Caption = "Test Set Name", ColWidth = 100},
            new Metadata {Name = "DateStarted", Caption = "Date Started", ColWidth = 50},
            new Metadata {Name = "DateFinished", Caption = "Date Finished", ColWidth = 50},
            new Metadata {Name = "ReleaseName", Caption = "Release Name", ColWidth = 100},
            new Metadata {Name = "ConfigurationName", Caption = "Configuration Name", ColWidth = 100},
            new Metadata {Name = "AvgRunTime", Caption = "Avg Run Time", ColWidth = 100},
            new Metadata { Name = "TestDescription", Caption = "Test Description", ColWidth = 200 },
            new Metadata { Name = "TestPriority", Caption = "Test Priority", ColWidth = 100 },
            new Metadata { Name = "NbrActualResultFiles", Caption = "Actual Result Files", ColWidth = 50 }
        };

        /// <summary>
        /// The first five services go to the base class; the rest are kept for building field lists
        /// and reading and writing preferences.
        /// </summary>
        public TestFieldService(
            ISecurityByRequestProvider securityByRequestProvider,
            IDtoMapper mapper,
            IPreferenceManager preferenceManager,
            ZALNETIA.Common.Contracts.IGlobalSettingsProvider globalSettingsProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            ICustomFieldManager customFieldManager,
            IMetadataManager metadataManager) :
                base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _preferenceManager = preferenceManager;
            _globalSettingsProvider = globalSettingsProvider;
            _requestContext = requestContext;
            _customFieldManager = customFieldManager;
            _metadataManager = metadataManager;
        }

        /// <summary>
        /// Returns either every available column (when AllFields is set) or the user's chosen
        /// columns, falling back to a default set when nothing has been saved.
        /// </summary>
        public CollectionResponseBase<TestFieldResponse> Get(TestRunTestFieldGetRequest request)
        {
            return ExecuteRequest(request, req =>
            {
                // Project comes from the request, while department and user come from the request
                // context; together with the app code they key every preference lookup below.
                var projectId = req.ProjectId;
                var appCode = _globalSettingsProvider.AppCode;
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;

                // fields that are shown as options
                var foundFields = new List<TestFieldResponse>();
                // Holds one entry per enabled custom field that has project metadata; these follow
                // the built-in fields in every list built here.
                var extraMetadata = new List<Metadata>();

                // get test custom fields that is shown in test run
                int[] testRunCustoms = _preferenceManager.GetTestCustomsInTestRun(projectId, deptId);
                // With no custom fields enabled for test runs, the metadata lookups are skipped
                // and only built-in fields are available.
                if (testRunCustoms.Any())
                {
                    // Get current custom field metadata
                    var testCf = _metadataManager
                        .GetCustomProjectFields(ZALNETIA.Common.Constants.EntityCode.Test,
                            projectId).ToList();

                    // fields that are required from setting page (bolded)
                    var requiredCf =
                        _preferenceManager
                            .GetTestCustomsRequiredInTestRun(projectId, deptId);

                    // Custom columns keep the order of the enabled numbers. Number 3, for example,
                    // is matched to metadata named "Custom3"; a number with no such metadata is
                    // dropped. IsRequired is true when the number is also in the required list.
                    foreach (var fieldNumber in testRunCustoms)
                    {
                        var cfMeta = testCf.FirstOrDefault(x =>
                            x.Name == $"Custom{fieldNumber}".ToString());
                        if (cfMeta != null)
                        {
                            extraMetadata.Add(new Metadata
                            {
                                Name = cfMeta.Name,
                                Caption = cfMeta.Caption,
                                ColWidth = 50,
                                FieldType = cfMeta.FieldType,
                                IsRequired = requiredCf.Contains(fieldNumber)
                            });
                        }
                    }
                }

                // fields available
                IEnumerable<Metadata> testFields = _testFields.Concat(extraMetadata);

                // All available columns are returned with their default widths, built-ins first,
                // and the total is the same count; saved selections and widths are not read on
                // this path.
                if (request.AllFields)
                    return _mapper.MapToResponse<TestFieldResponse, Metadata>(testFields, null,
                        testFields.Count());

                // get the db columns for the test runner
                Preference cmPreference = _preferenceManager
                    .GetCollection(
                        x => x.AppCode == appCode &&
                             x.ProjectId == projectId &&
                             x.DeptId == deptId &&
                             x.UserId == userId &&
                             x.Code == "TestRunner-Fields")
                    .FirstOrDefault();

                // If several rows match this key, only the first one returned is used, as with the
                // selection lookup above.
                Preference cmPreferenceWidth = _preferenceManager
                    .GetCollection(
                        x => x.AppCode == appCode &&
                             x.ProjectId == projectId &&
                             x.DeptId == deptId &&
                             x.UserId == userId &&
                             x.Code == "TestRunner-Fields-Widths")
                    .FirstOrDefault();

                // An empty map means every column keeps its default width.
                var fieldWidths = new Dictionary<string, int>();
                if (cmPreferenceWidth != null)
                {
                    // Malformed JSON or a value that is not an integer throws before the
                    // assignment, so the catch leaves the map empty and all widths default.
                    try
                    {
                        // Values come back as strings and are converted, so {"TestName":"180"} or
                        // {"TestName":180} gives TestName a width of 180.
                        fieldWidths = JsonObject.Parse(cmPreferenceWidth.Value)
                        .ToDictionary(x => x.Key, x => Convert.ToInt32(x.Value));
                    }
                    catch (Exception ex)
                    {
                    }
                }

                string[] storedFields;

                // With no saved selection, the first eleven built-in fields are shown in their
                // declared order.
                if (cmPreference == null)
                {
                    storedFields = new[]
                    {
                        "Seq", "TestName", "RunByUserName", "TestHost", "IsStoppedOnFail", "StatusCode",
                        "TestId", "RunTime", "LastRunDate", "LastRunByName", "LastRunStatus"
                    };
                }
                else
                {
                    // The separator matches the one Post joins with; a value joined with a bare
                    // "," would come out as one name that matches no field.
                    storedFields = cmPreference.Value.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                }

                // Output follows the stored order. Names that are no longer available, such as a
                // custom field since disabled, are skipped. Matching is exact and case-sensitive,
                // which works because Post stores canonical names, and a name stored twice is
                // returned twice.
                foreach (var field in storedFields)
                {
                    var dbField = testFields.FirstOrDefault(x => x.Name == field);
                    if (dbField != null)
                    {
                        if (fieldWidths.ContainsKey(field))
                        {
                            // dbField may be one of the Metadata objects held in _testFields, so
                            // this assignment changes that object for later calls on the same
                            // service instance.
                            dbField.ColWidth = fieldWidths[field];
                        }

                        foundFields.Add(_mapper.MapToResponse<TestFieldResponse, Metadata>(dbField));
                    }
                }

                // Unlike the AllFields path, no total count is passed here.
                return new CollectionResponseBase<TestFieldResponse>
                {
                    Results = foundFields.ToArray()
                };
            });
        }

        /// <summary>
        /// Saves the user's column selection. Unknown names are dropped and nothing is written when
        /// none remain.
        /// </summary>
        public void Post(TestFieldPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var appCode = _globalSettingsProvider.AppCode;
                var projectId = r.ProjectId;
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;
                var extraFields = new List<Metadata>();

                //custom fields that are in test run
                int[] testRunCustoms = _preferenceManager.GetTestCustomsInTestRun(projectId, deptId);
                // Custom fields here come from the custom field manager rather than project
                // metadata: each one enabled for test runs becomes "Custom{Number}" with its name
                // as caption.
                if (testRunCustoms.Length > 0)
                {
                    extraFields =
                        _customFieldManager.GetCustomFields(ZALNETIA.Common.Constants.EntityCode.Test).Where(x =>
                                testRunCustoms.Contains(x.Number))
                            .Select(f => new Metadata()
                                { Name = $"Custom{f.Number}", Caption = f.Name, ColWidth = 50 }).ToList();
                }

                // Built-in fields come before custom fields, and matching below takes the first
                // name that fits.
                IEnumerable<Metadata> allFields = _testFields.Concat(extraFields);

                // get fields from frontend
                List<Metadata> foundFields =
                    r.Fields.Select(field => allFields.FirstOrDefault(x =>
                        string.Equals(x.Name, field, StringComparison.CurrentCultureIgnoreCase))).Where(
                        gridField => gridField != null).ToList();

                // Matching ignores case and keeps the request's order, storing the canonical name;
                // ["testname", "bogus", "Seq"] is stored as "TestName, Seq". A name sent twice is
                // stored twice.
                if (foundFields.Any())
                {
                    //Store in database
                    _preferenceManager.Add(new Preference
                    {
                        AppCode = appCode,
                        Code = "TestRunner-Fields",
                        Value = string.Join(", ", foundFields.Select(x => x.Name)),
                        ProjectId = projectId,
                        DeptId = deptId,
                        UserId = userId,
                        UpdateUserId = userId,
                        DateCreated = DateTime.Now,
                        DateUpdated = DateTime.Now
                    });
                }
                else
                {
                    // Nothing is written when every requested name was unknown or the request had
                    // none.
                    throw new Exception("Unable to save the fields. No valid fields were found.");
                }
            });
        }

        /// <summary>
        /// Saves column widths as a JSON map from canonical field name to width. Unlike the
        /// selection Post, it stores even when no entry matches, writing an empty object.
        /// </summary>
        public void Post(TestFieldWidthPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var appCode = _globalSettingsProvider.AppCode;
                var projectId = r.ProjectId;
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;

                var extraFields = new List<Metadata>();
                //custom fields that are in test run
                int[] testRunCustoms = _preferenceManager.GetTestCustomsInTestRun(projectId, deptId);
                // The available set is built the same way as in the selection Post, so both accept
                // the same names.
                if (testRunCustoms.Length > 0)
                {
                    extraFields =
                        _customFieldManager.GetCustomFields(ZALNETIA.Common.Constants.EntityCode.Test).Where(x =>
                                testRunCustoms.Contains(x.Number))
                            .Select(f => new Metadata()
                                { Name = $"Custom{f.Number}", Caption = f.Name, ColWidth = 50 }).ToList();
                }
                IEnumerable<Metadata> allFields = _testFields.Concat(extraFields);

                // Entries whose name is not available are dropped, and the rest are keyed by
                // canonical name; {FieldName "testname", Width 180} becomes "TestName" → 180. Two
                // entries naming the same field in any case make ToDictionary throw, and nothing
                // is stored.
                var gridFields = r.Fields.Where(x => allFields.Select(tf => tf.Name).Contains(x.FieldName, StringComparer.CurrentCultureIgnoreCase)).ToDictionary(x => allFields.First(tf => string.Equals(tf.Name, x.FieldName, StringComparison.CurrentCultureIgnoreCase)).Name, x => x.Width);

                //Store in database
                JsonSerializer<Dictionary<string, int>> jser = new JsonSerializer<Dictionary<string, int>>();
                // The serialized map is the JSON object that Get parses into its width dictionary.
                _preferenceManager.Add(new Preference
                {
                    AppCode = appCode,
                    Code = "TestRunner-Fields-Widths",
                    Value = jser.SerializeToString(gridFields),
                    ProjectId = projectId,
                    DeptId = deptId,
                    UserId = userId,
                    UpdateUserId = userId,
                    DateCreated = DateTime.Now,
                    DateUpdated = DateTime.Now
                });
            });
        }
    }
}
