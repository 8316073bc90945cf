/*
 * Builds the listing, fast-edit and editor configuration data for grids: column sorting read from
 * stored preferences, the field metadata each grid shows, and the default value each field should
 * start with. GetDefaultValues walks the grid fields in order and sends each one to the first
 * matching branch. Special entity and field pairs come first, then user-name fields, then user
 * combo boxes, and finally GetDefaultValue. GetDefaultValue resolves the stored default text by
 * field type, using the date token converter, the combobox manager or custom-field lookups. The
 * public Get handlers pass their request to ExecuteRequest together with a shared builder, and two
 * static helpers work out the first and last month of a calendar quarter.
 */
namespace ralbeRio.Service.UI
{
    using ZALNETIA.Core.Contracts;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Domain.Views;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Security;
    using ZALNETIA.Common.Extensions;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.UI.Config;
    using ralbeRio.Service.Entity.UI.Config.EmailAlert;
    using ralbeRio.Service.Entity.UI.Config.FastEdit;
    using ralbeRio.Service.Entity.UI.Config.List;
    using ralbeRio.Service.Entity.UI.Config.ListManager;
    using ralbeRio.Service.Entity.UI.Config.WorkHour;
    using ServiceStack.Text;

    public partial class ConfigService : SecureRequestServiceBase
    {
        /// <summary>
        /// Turns each stored preference pair into a sorting entry: the key becomes the column name,
        /// true means ascending and false means descending, in the order the preference manager
        /// returns them.
        /// </summary>
        private ListingConfigSorting[] GetSorting(EntityCode entityCode, int userId, int projectId)
        {
            return _preferenceManager.GetSorting(entityCode, userId, projectId)
                                     .Select(x =>
                                         new ListingConfigSorting
                                         {
                                             ColName = x.Key,
                                             Direction = x.Value ? SortingDirection.Asc : SortingDirection.Desc
                                         })
                                     .ToArray();

        }

        /// <summary>
        /// Uses the same mapping as GetSorting, but the preferences are keyed by a list type code
        /// instead of an entity code.
        /// </summary>
        private ListingConfigSorting[] GetSortingForList(string listTypeCode, int userId, int projectId)
        {
            return _preferenceManager.GetSortingForList(listTypeCode, userId, projectId)
                                     .Select(x =>
                                         new ListingConfigSorting
                                         {
                                             ColName = x.Key,
                                             Direction = x.Value ? SortingDirection.Asc : SortingDirection.Desc
                                         })
                                     .ToArray();
        }

        private IEnumerable<Metadata> GetFields(EntityCode entityCode, int userId, int projId, int deptId)
        {
            // The result is copied into a local list so the RemoveAll calls and per-field edits
            // below can work on it.
            var list = _metadataManager.GetUserSavedFields(
                                            entityCode,
                                            userId,
                                            projId,
                                            deptId,
                                            true)
                                       .ToList();

            if (entityCode == EntityCode.TestCases)
            {
                // Steps and ExpectedResult are dropped from test case grids; the name match is
                // exact and case-sensitive.
                list.RemoveAll(x => x.Name == "Steps" || x.Name == "ExpectedResult");
            }

            if (entityCode == EntityCode.TestRuns)
            {
                foreach (var md in list.Where(x => x.Name == "DateStarted" || x.Name == "DateFinished"))
                {
                    // Both the integer and the string field type are set so they stay in
                    // agreement; GetDefaultValue switches on the string form.
                    md.IntFieldType = (int)FieldTypes.TextBoxDateTime;
                    md.FieldType = FieldTypes.TextBoxDateTime.ToString();
                }
            }

            if (entityCode == EntityCode.ClientCheckoutFrom || entityCode == EntityCode.ClientCheckoutTo)
            {
                foreach (var md in list.Where(x => x.Name == "SynchedIds"))
                {
                    md.IntFieldType = (int)FieldTypes.HTMLEditor;
                    md.FieldType = FieldTypes.HTMLEditor.ToString();
                }
            }

            if (entityCode == EntityCode.ModuleField)
            {
                // Unlike the other name checks here, AppCode is matched ignoring case.
                list.RemoveAll(x => string.Equals(x.Name, "AppCode", StringComparison.CurrentCultureIgnoreCase));
            }

            // Runs after the per-entity edits, so it only sees fields that survived the removals.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, list);

            return list;
        }

        private IEnumerable<Metadata> GetTestsTabFields(int userId, int projId, bool sidebar = false)
        {
            // The sidebar flag only chooses which metadata query supplies the test set's Tests tab
            // fields.
            var list = sidebar
                ? _metadataManager.GetTestSetTestsTabSidebarFields(userId, projId).ToList()
                : _metadataManager.GetTestSetTestsTabFields(userId, projId).ToList();

            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.TestCases, list, true);

            // Fields whose name starts with "nbrlinked", in any case, are filtered out; the filter
            // is applied lazily when the caller enumerates.
            return list.Where(x => !x.Name.StartsWith("nbrlinked", StringComparison.CurrentCultureIgnoreCase)); // Remove these fields, not required
        }

        /// <summary>
        /// Each field is handled by the first branch that matches, and that branch ends with
        /// continue, so the order of the checks decides the outcome. The first two branches run
        /// before the empty-default check, so they can add a value even when the metadata holds
        /// none. Some branches add two entries, one for a display field and one for its id field.
        /// </summary>
        private List<ListingConfigFieldDefaultValue> GetDefaultValues<T>(int projId, IEnumerable<Metadata> gridFields)
            where T : class, IEntity
        {
            var entityCode = EntityExtension.GetEntityCode<T>();
            var defaults = new List<ListingConfigFieldDefaultValue>();

            foreach (var gridField in gridFields)
            {
                // Active iterations always default to "true", whatever the metadata says.
                if (entityCode == EntityCode.Iterations && gridField.Name == nameof(ZALNETIA.Common.Domain.Interface.IHasIsActive.IsActive))
                {
                    defaults.Add(new ListingConfigFieldDefaultValue
                    {
                        FieldName = gridField.Name,
                        DefaultValue = "true",
                    });
                    continue;
                }

                // ModuleField Preloaded with CompanyWide for ListDataSeparatedBy field.
                if (entityCode == EntityCode.ModuleField && gridField.Name == nameof(ListManagerEntity.ListDataSeparatedBy))
                {
                    // Looks for the combobox row whose value is CompanyWide, ignoring case. If no
                    // such row exists, no default is added, but the field is still skipped.
                    var row = _comboboxManager.GetComboboxValuesByFieldName(gridField)
                                              .FirstOrDefault(x => string.Equals(x.Value, "CompanyWide", StringComparison.CurrentCultureIgnoreCase));
                    if (row != null)
                    {
                        // The default is stored as a JSON-serialized combobox item holding both
                        // value and caption.
                        defaults.Add(new ListingConfigFieldDefaultValue
                        {
                            FieldName = gridField.Name,
                            DefaultValue = JsonSerializer.SerializeToString(new ComboboxItem { Value = row.Value, Caption = row.Caption})
                        });
                    }

                    continue;
                }

                if (string.IsNullOrEmpty(gridField.DefaultValue))
                    continue;

                // A display-name field maps to its id field, for example AssignedToName maps to
                // AssigneeUserId. An empty result means the field is not a user-name field.
                var userIdFieldName = GetUserIdSourceField(gridField.Name);
                if (!string.IsNullOrWhiteSpace(userIdFieldName))
                {
                    var defaultUserInfo = GetUserInfo(gridField);
                    if (defaultUserInfo != null)
                    {
                        var defaultValue = new ListingConfigFieldDefaultValue
                        {
                            FieldName = userIdFieldName,
                            DefaultValue = defaultUserInfo.UserId
                        };
                        // A blank id entry is left out, but the name entry below is still added.
                        if (!string.IsNullOrWhiteSpace(defaultValue.DefaultValue))
                        {
                            defaults.Add(defaultValue);
                        }
                        defaults.Add(new ListingConfigFieldDefaultValue
                        {
                            FieldName = gridField.Name,
                            DefaultValue = defaultUserInfo.UserName
                        });
                    }

                    continue;
                }

                // User combo boxes store only the user id, under the field's own name.
                if (gridField.FieldType == FieldTypes.ComboBoxUsersProjMembers.ToString() ||
                        gridField.FieldType == FieldTypes.ComboBoxUsersAll.ToString())
                {
                    var defaultUserInfo = GetUserInfo(gridField);
                    if (defaultUserInfo != null)
                    {
                        defaults.Add(new ListingConfigFieldDefaultValue
                        {
                            FieldName = gridField.Name,
                            DefaultValue = defaultUserInfo.UserId
                        });
                    }

                    continue;
                }

                // General path: the type-specific resolution in GetDefaultValue. A null result
                // means nothing could be resolved, so the field gets no default.
                var defaultValue2 = GetDefaultValue(gridField);
                if (defaultValue2 != null)
                {
                    // A folder default also adds a FolderName entry that holds the raw metadata
                    // text. The resolved value is still added under FolderId at the end of this
                    // block.
                    if (gridField.Name == nameof(ZALNETIA.Common.Domain.Interface.IHasFolder.FolderId))
                    {
                        defaults.Add(new ListingConfigFieldDefaultValue
                        {
                            FieldName = nameof(ZALNETIA.Common.Domain.Interface.IHasFolder.FolderName),
                            DefaultValue = gridField.DefaultValue
                        });
                    }
                    else if (entityCode == EntityCode.TestPlans && gridField.Name == "DaysRun")
                    {
                        // Example: "Mon, Tue" is split on commas and only leading whitespace is
                        // trimmed. It becomes a JSON array of two combobox items, each with the
                        // same value and caption.
                        defaultValue2.DefaultValue = JsonSerializer.SerializeToString(defaultValue2.DefaultValue
                                                                   .Split(',')
                                                                   .Select(d => d.TrimStart(Array.Empty<char>()))
                                                                   .Select(d => new Combobox { Value = d ?? string.Empty, Caption = d ?? string.Empty })
                                                                   .ToArray());
                    }
                    else if (entityCode == EntityCode.TestCases || entityCode == EntityCode.DefectLists)
                    {
                        // For host defaults, the resolved value goes under DefaultHostId, and the
                        // DefaultHostName entry is reset to the raw metadata text.
                        if (gridField.Name == nameof(TestAdHoc.DefaultHostName))
                        {
                            defaults.Add(new ListingConfigFieldDefaultValue
                            {
                                FieldName = nameof(TestAdHoc.DefaultHostId),
                                DefaultValue = defaultValue2.DefaultValue,
                            });

                            defaultValue2.DefaultValue = gridField.DefaultValue;
                        }
                    }

                    // Y or N, in any case, is turned into the bool strings "True" or "False". This
                    // runs after the branches above, so it applies to every resolved value.
                    if (string.Equals(defaultValue2.DefaultValue, "Y", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(defaultValue2.DefaultValue, "N", StringComparison.CurrentCultureIgnoreCase))
                    {
                        defaultValue2.DefaultValue = string.Equals(defaultValue2.DefaultValue, "Y", StringComparison.CurrentCultureIgnoreCase).ToString();
                    }

                    defaults.Add(defaultValue2);
                }
            }

            return defaults;
        }

        /// <summary>
        /// Returns null whenever no value can be produced: a blank default, a date that cannot be
        /// resolved, or no matching combobox caption. A null gridField also ends in null through
        /// the null-conditional checks.
        /// </summary>
        private ListingConfigFieldDefaultValue GetDefaultValue(Metadata gridField)
        {
            var dflt = new ListingConfigFieldDefaultValue
            {
                FieldName = gridField?.Name
            };

            if (!string.IsNullOrWhiteSpace(gridField?.DefaultValue))
            {
                var fieldType = gridField.FieldType;
                switch (fieldType)
                {
                    case "TextBoxDate":
                        // A value already in MM/dd/yyyy form is parsed directly. Anything else is
                        // treated as a date token and resolved relative to today's date.
                        if (!DateTime.TryParseExact(gridField.DefaultValue, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var defaultDate))
                        {
                            // Unable to convert, need to resolve the date token
                            try
                            {
                                defaultDate = _dateTokenConverter.Convert(DateTime.Today, gridField.DefaultValue, false);
                            }
                            catch
                            {
                                // Any failure while converting the token leaves the field without
                                // a default instead of failing the whole request.
                                return null;
                            }
                        }

                        // Whichever way the date was obtained, the output is normalized to
                        // MM/dd/yyyy with the invariant culture.
                        dflt.DefaultValue = defaultDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                        break;
                    case "ComboBox":
                        // The stored default is a caption; the matching item's value is returned,
                        // or null if no caption matches exactly.
                        dflt.DefaultValue = GetComboBoxDefaultValue(gridField);
                        break;
                    case "ComboBoxSQLLookUp":
                        // Only the value of the matched lookup item is kept; with no match the
                        // default stays null.
                        dflt.DefaultValue = GetSqlLookUpComboBoxDefaultValue(gridField)?.Value;
                        break;
                    // Sub-lookups use the raw text as it stands, the same as any other field type.
                    case "ComboBoxSQLLookUpSub":
                    default:
                        dflt.DefaultValue = gridField.DefaultValue;
                        break;
                }
            }

            return dflt.DefaultValue != null ? dflt : null;
        }

        private DefaultUserInfo GetUserInfo(Metadata gridField)
        {
            // The literal "User Logged In" resolves to the user making the current request.
            if (gridField.DefaultValue == "User Logged In")
            {
                return new DefaultUserInfo { UserId = _requestContext.UserId.ToString(), UserName = _requestContext.UserName, };
            }
            else
            {
                var userName = gridField.DefaultValue;
                // Any other text is treated as a person name and searched among the users of the
                // request's department.
                var user = _personManager.GetUsersByDeptId(_requestContext.DeptId,
                                                           u => u.PersonName == userName)
                                         .ToArray();
                // Only a single match is accepted; no match or duplicate names give null, so no
                // user default is set.
                if (user.Length == 1)
                {
                    var obj = user.First();
                    return new DefaultUserInfo { UserId = obj.Id.ToString(), UserName = obj.PersonName };
                }
            }

            return null;
        }

        /// <summary>
        /// Maps each known display-name field to the field that holds its user id; any other name
        /// gives an empty string.
        /// </summary>
        private string GetUserIdSourceField(string fieldName)
        {
            switch (fieldName)
            {
                case "AssignedToName":
                    return "AssigneeUserId";
                case "OwnerName":
                    return "OwnerUserId";
                case "UserName":
                    return "UpdateUserId";
                case "ClosedByName":
                    return "ClosedBy";
                case "ResolvedByName":
                    return "ResolvedBy";
                default:
                    return string.Empty;
            }
        }

        private string GetComboBoxDefaultValue(Metadata gridField)
        {
            // The caption match is exact and case-sensitive; with duplicate captions, the first
            // item wins.
            var comboBoxValue = _comboboxManager.GetComboboxValues(gridField)
                                                .FirstOrDefault(c => c.Caption == gridField.DefaultValue)?.Value;
            return comboBoxValue;
        }

        private Combobox GetSqlLookUpComboBoxDefaultValue(Metadata gridField)
        {
            // Returns the whole lookup item whose caption equals the stored default; callers read
            // its Value.
            var lookUpValue = _customFieldManager.GetLookUpValues(gridField.DropDownSQL)
                                                 .FirstOrDefault(c => c.Caption == gridField.DefaultValue);

            return lookUpValue;
        }

        public ListingConfigResponse Get(ListConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetListingConfigResponseForLists(r, r.ListManagerId));
        }

        public FastEditConfigResponse Get(ListFastEditConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetFastEditConfigResponseForList(r.ProjectId, r.ListManagerId));
        }

        public EditorConfigResponse Get(ListManagerEditorConfigGetRequest request)
        {
            // A missing Id is passed to the editor builder as -1.
            return ExecuteRequest(request, r => GetEditorConfigResponse<ListManagerEntity>(r.ProjectId, r.Id ?? -1));
        }

        public ListingConfigResponse Get(ListManagerConfigGetRequest request)
        {
            return ExecuteRequest(request, GetListingConfigResponse<ListManagerEntity>);
        }

        public EditorConfigResponse Get(EmailAlertEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var response = GetEditorConfigResponse<EmailAlert>(r.ProjectId, r.Id ?? -1);
                // The generic builder's entity code and name are replaced with fixed email alert
                // labels.
                response.EntityCode = "EmailAlerts";
                response.EntityName = "Email Alert";
                return response;
            });
        }

        public EditorConfigResponse Get(WorkHourEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The request carries the parent entity code as text; its singular friendly name
                // is used in the editor title.
                var workHourEntityCode = r.EntityCode.ToEntityCode();
                var entityCodeUserFriendlyName = workHourEntityCode.GetUserFriendlyEntityNameSingular();
                var response = GetEditorConfigResponse<WorkHour>(r.ProjectId, r.Id ?? -1, $"Work Hours for {entityCodeUserFriendlyName}");
                return response;
            });
        }

        internal static int GetQuarterLastMonth(DateTime now)
        {
            // Example: for May the first month is 4, so the last month is 6.
            return GetQuarterFirstMonth(now) + 2;
        }

        internal static int GetQuarterFirstMonth(DateTime now)
        {
            // Integer division groups months into quarters: May gives (4/3)*3+1 = 4, January gives
            // 1 and December gives 10.
            return ((now.Month - 1) / 3) * 3 + 1;
        }
    }
}
