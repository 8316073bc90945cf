/*
 * Serves the UI configuration endpoints that save per-user layout preferences, and builds the
 * column list for the run-history tab. Each public Patch overload accepts one request type and
 * hands the work to ExecuteRequest as a callback. The callback validates the input and then calls
 * _preferenceManager with the user and, where needed, the entity, project or department taken from
 * _requestContext. Column-count patches accept only counts from 0 to 6 and ignore anything else
 * without an error. Config patches share PatchConfig, which saves only the selector panel
 * position.
 */
namespace ralbeRio.Service.UI
{
    using System.Collections.Generic;
    using System.Linq;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.UI.Config;
    using ralbeRio.Service.Entity.UI.Config.Defect;
    using ralbeRio.Service.Entity.UI.Config.RunHistory;
    using ralbeRio.Service.Entity.UI.Config.Test;
    using ralbeRio.Service.Entity.UI.Config.TestConfiguration;
    using ralbeRio.Service.Entity.UI.Config.TestSchedule;
    using ralbeRio.Service.Entity.UI.Config.ProjectTask;
    using ralbeRio.Service.Entity.UI.Config.List;
    using ZALNETIA.Common;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Extensions;
    using ZALNETIA.Core.Contracts.Manager;
    using ServiceStack;
    using ralbeRio.Service.Entity.UI.Config.Release;
    using ralbeRio.Service.Entity.UI.Config.Requirement;
    using ralbeRio.Service.Entity.UI.Config.TestHost;
    using ralbeRio.Service.Entity.UI.Config.TestSet;
    using ralbeRio.Service.Entity.UI.Config.ListManager;

    public partial class ConfigService : SecureRequestServiceBase
    {
        /// <summary>
        /// Pairs a user id with a user name for use inside ConfigService.
        /// </summary>
        private class DefaultUserInfo
        {
            internal string UserId { set; get; }

            internal string UserName { set; get; }
        }

        /// <summary>
        /// Returns the run-history grid columns for a run entity by filtering one master list
        /// against a per-entity whitelist of field names. Both collections are rebuilt on every
        /// call, so callers get fresh objects they can modify. For example, ManualTestRun yields 8
        /// fields: TestRunId through RunTimeFormated, with StatusUpdatedByUserName as its "Run By"
        /// column.
        /// </summary>
        private List<EditorConfigTabField> GetFieldsForRunHistoryTab(EntityCode entityCode)
        {
            // Master list of every possible column. Its order is the order of the result, whatever
            // order the per-entity name lists use. The three "Run By" entries share a caption but
            // bind different Names, and each entity whitelists only one of them, so a grid never
            // shows two "Run By" columns.
            List<EditorConfigTabField> allTabFields = new List<EditorConfigTabField>()
            {
                new EditorConfigTabField() { Caption = "Test Run Id", Name = "TestRunId", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "Date Started", Name = "DateStarted", Type = FieldTypes.DateTime, Width = 180 },
                new EditorConfigTabField() { Caption = "Run By", Name = "StatusUpdatedByUserName", Type = FieldTypes.User, Width = 180 },
                new EditorConfigTabField() { Caption = "Run By", Name = "RunByUserName", Type = FieldTypes.User, Width = 180 },
                new EditorConfigTabField() { Caption = "Run By", Name = "LastRunByName", Type = FieldTypes.User, Width = 180 },
                new EditorConfigTabField() { Caption = "Run By Host", Name = "TestHost", Type = FieldTypes.User, Width = 180 },
                new EditorConfigTabField() { Caption = "Release", Name = "ReleaseName", Type = FieldTypes.User, Width = 200 },
                new EditorConfigTabField() { Caption = "Test Set", Name = "TestSetName", Type = FieldTypes.User, Width = 200 },
                new EditorConfigTabField() { Caption = "Configuration", Name = "ConfigurationName", Type = FieldTypes.User, Width = 200 },
                new EditorConfigTabField() { Caption = "Status", Name = "StatusCode", Type = FieldTypes.User, Width = 100 },
                new EditorConfigTabField() { Caption = "Run Time", Name = "RunTimeFormated", Type = FieldTypes.User, Width = 100 },
                new EditorConfigTabField() { Caption = "# Tests", Name = "NbrTests", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "# Passed", Name = "NbrPassed", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "# Failed", Name = "NbrFailed", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "# Blocked", Name = "NbrBlocked", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "# Awaiting Run", Name = "NbrAwaitingRun", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "# Skipped", Name = "NbrSkipped", Type = FieldTypes.Number, Width = 100 },
                new EditorConfigTabField() { Caption = "# N/A", Name = "NbrNotApplicable", Type = FieldTypes.Number, Width = 100 },
            };
            // Field names each run entity may show. A name missing from the master list is dropped
            // without error, because the filter below only keeps master entries whose Name
            // matches.
            Dictionary<EntityCode, List<string>> fieldsByEntityCode = new Dictionary<EntityCode, List<string>>();
            fieldsByEntityCode.Add(EntityCode.ManualTestRun, new List<string>() { "TestRunId", "DateStarted", "StatusUpdatedByUserName", "ReleaseName", "TestSetName", "ConfigurationName", "StatusCode", "RunTimeFormated"});
            // Automated runs add the host and the seven count columns, 15 fields in all, but omit
            // TestSetName.
            fieldsByEntityCode.Add(EntityCode.AutomatedTestRun, new List<string>() { "TestRunId", "DateStarted", "RunByUserName", "TestHost", "ReleaseName", "ConfigurationName", "StatusCode", "RunTimeFormated", "NbrTests", "NbrPassed", "NbrFailed", "NbrBlocked", "NbrAwaitingRun", "NbrSkipped", "NbrNotApplicable"});
            // Test set runs show 12 fields: the five count columns from NbrTests to
            // NbrAwaitingRun, and no host or configuration.
            fieldsByEntityCode.Add(EntityCode.TestSetRun, new List<string>() { "TestRunId", "DateStarted", "RunByUserName", "ReleaseName", "TestSetName", "StatusCode", "RunTimeFormated", "NbrTests", "NbrPassed", "NbrFailed", "NbrBlocked", "NbrAwaitingRun" });
            fieldsByEntityCode.Add(EntityCode.ATMTestRun, new List<string>() { "TestRunId", "DateStarted", "LastRunByName", "ReleaseName", "TestSetName", "ConfigurationName", "StatusCode", "RunTimeFormated" });

            List<EditorConfigTabField> fields = new List<EditorConfigTabField>();
            // The switch has no default, so any other entity code returns an empty list rather
            // than throwing.
            switch (entityCode)
            {
                case EntityCode.ManualTestRun:
                    fields.AddRange(allTabFields.Where(x => fieldsByEntityCode[EntityCode.ManualTestRun].Contains(x.Name)));
                    break;
                case EntityCode.AutomatedTestRun:
                    fields.AddRange(allTabFields.Where(x => fieldsByEntityCode[EntityCode.AutomatedTestRun].Contains(x.Name)));
                    break;
                case EntityCode.TestSetRun:
                    fields.AddRange(allTabFields.Where(x => fieldsByEntityCode[EntityCode.TestSetRun].Contains(x.Name)));
                    break;
                case EntityCode.ATMTestRun:
                    fields.AddRange(allTabFields.Where(x => fieldsByEntityCode[EntityCode.ATMTestRun].Contains(x.Name)));
                    break;
            }

            return fields;
        }

        /// <summary>
        /// Saves the number of edit-form columns for defects. Each ColumnLayoutPostRequest overload
        /// below differs only in the entity type passed to SaveCountColumnsEdit&lt;T&gt;, which
        /// picks the preference key.
        /// </summary>
        public void Patch(DefectColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<Defect>(r.LayoutColumns);
            });
        }

        public void Patch(RequirementColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<Requirement>(r.LayoutColumns);
            });
        }

        public void Patch(ReleaseColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<Release>(r.LayoutColumns);
            });
        }

        public void Patch(TestColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<Test>(r.LayoutColumns);
            });
        }

        public void Patch(TestSetColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<TestSet>(r.LayoutColumns);
            });
        }

        public void Patch(TestConfigurationColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<TestConfiguration>(r.LayoutColumns);
            });
        }

        public void Patch(TestScheduleColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<TestSchedule>(r.LayoutColumns);
            });
        }

        public void Patch(TestHostColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<TestHost>(r.LayoutColumns);
            });
        }
        public void Patch(ProjectTaskColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<ProjectTask>(r.LayoutColumns);
            });
        }

        public void Patch(ListManagerColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                this.SaveCountColumnsEdit<ListManagerEntity>(r.LayoutColumns);
            });
        }

        /// <summary>
        /// Unlike the typed overloads, this one keys the preference by a string built from the
        /// custom-list entity code and the list type in the request context. Each list type
        /// therefore keeps its own column count.
        /// </summary>
        public void Patch(ListColumnLayoutPostRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                // With string.Format the key joins the two values with a hyphen, so every list
                // type gets a separate key under the same ListCustomList prefix.
                string cacheKey = string.Format("{0}-{1}", EntityCode.ListCustomList, _requestContext.ListTypeCode);// Kiểm tra và Save xuống Db
                // Same 0 to 6 range as SaveCountColumnsEdit<T>. A value such as 7 or -1 is ignored
                // and nothing is saved.
                if (r.LayoutColumns >= 0 && r.LayoutColumns <= 6)
                {
                    _preferenceManager.SaveCountColumnsEdit(cacheKey, r.LayoutColumns, _requestContext.UserId);
                }
            });
        }

        /// <summary>
        /// Resolves the entity code from the type argument and saves the column count for the
        /// current user. Counts outside 0 to 6 return silently, so the caller gets no error for
        /// rejected input.
        /// </summary>
        private void SaveCountColumnsEdit<T>(int count) where T : class, IEntity
        {
            var EntityCode = EntityExtension.GetEntityCode<T>();
            if (count >= 0 && count <= 6)
            {
                _preferenceManager.SaveCountColumnsEdit(EntityCode, count, _requestContext.UserId);
            }
        }

        /// <summary>
        /// All eleven ConfigPatchRequest overloads route to the same PatchConfig handler. The
        /// request type only selects the endpoint; the entity the preference is stored under is
        /// read from _requestContext inside PatchConfig.
        /// </summary>
        public void Patch(DefectConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(ReleaseConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(RequirementConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(TestConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(TestConfigurationConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(TestSetConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(TestScheduleConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(TestHostConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(TestRunConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }
        public void Patch(ProjectTaskConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        public void Patch(ListConfigPatchRequest request)
        {
            this.ExecuteRequest(request, PatchConfig);
        }

        /// <summary>
        /// Saves the selector panel position under the entity code, user and project of the current
        /// request context. A request without SelectorsPanelPosition leaves the stored preference
        /// unchanged, because nothing else in the request is handled here.
        /// </summary>
        private void PatchConfig(IConfigPatchRequest request)
        {
            if (request.SelectorsPanelPosition.HasValue)
            {
                this._preferenceManager.SaveSelectorPanelPosition(request.SelectorsPanelPosition.Value, _requestContext.EntityCode, _requestContext.UserId, _requestContext.ProjId);                
            }
        }

        /// <summary>
        /// Stores the paging confirmation value for the current user within their department. The
        /// value is passed through as is, without the range check used for column counts.
        /// </summary>
        public void Patch(EditPagingConfirmationPatchRequest request)
        {
            this.ExecuteRequest(request, (r) =>
            {
                _preferenceManager.SavePagingConfirmation(r.Value, _requestContext.UserId, _requestContext.DeptId);
            });
        }
    }
}
