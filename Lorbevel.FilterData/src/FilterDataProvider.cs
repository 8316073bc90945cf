/*
 * Exposes stored filters and field metadata to COM clients as JSON strings. Each public method
 * queries the filter or metadata manager, narrows the results with CheckSecurity against a
 * comma-separated securityInfo list, maps domain records into private response classes and
 * serializes them. Every reply carries Success and Msg; most methods turn exceptions into Success
 * false, while GetFilters rethrows. Conditions round-trip: SaveFilter flattens ConditionParams
 * arrays into stored items with quoted value lists and a 1-based Seq, and GetFilterDefinition
 * reads them back in Seq order, splitting the quoted lists into arrays again.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ServiceStack.Text;

namespace Lorbevel.FilterData
{
    /// <summary>
    /// Input shape for one condition passed to SaveFilter, which clients can get from
    /// GetConditionItem. Val holds one or more values, which SaveFilter joins into a single stored
    /// string.
    /// </summary>
    [ComVisible(true)]
    public class ConditionParams
    {
        //the opening paren!
        public string Open { get; set; }
        //database field name
        public string Field { get; set; }
        //display name
        public string Caption { get; set; }
        //the condition operator
        public string Condition { get; set; }
        //the values
        public object[] Val { get; set; }
        //the closing paren!
        public string Close { get; set; }
        //the and or operator
        public string Andor { get; set; }
    }

    /// <summary>
    /// COM contract: every method except GetConditionItem returns a JSON object string with success
    /// and msg. A null securityInfo makes the entity check pass.
    /// </summary>
    [Guid("C13DBA6F-BD76-4B50-9427-32671FDAAC8B")]
    [ComVisible(true)]
    public interface IFilterDataProvider
    {
        string GetFilterDefinition(int filterId, int projId, int deptId, int userId, string securityInfo = null);
        string GetFilters(string entityCode, int projId, int deptId, int userId, string securityInfo = null);
        string GetFields(string entityCode, int projId, int deptId, int userId, string securityInfo = null);
        string GetFieldValues(string entityCode, string fieldName, int projId, int deptId, int userId, string securityInfo = null);
        string SaveFilter(int filterId, string entityCode, string title, bool isPublic, object[] conditions, int projId, int deptId,
            int userId, string securityInfo = null);
        string DeleteFilter(int filterId, int projId, int deptId, int userId, string securityInfo = null);
        ConditionParams GetConditionItem();
    }

    [ComVisible(true)]
    public class FilterDataProvider : IFilterDataProvider
    {
        private readonly IFilterManager _filterManager;
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Serializes every reply under the JsConfig settings applied in the constructor.
        /// </summary>
        private readonly ITypeSerializer<object> _serializer;

        public FilterDataProvider(IFilterManager filterManager, IMetadataManager metadataManager)
        {
            _filterManager = filterManager;
            _metadataManager = metadataManager;

            //as a public API, client should be treated as a third party and unaware of our implementation. we should not assume all clients can handle our weird lowlerhyphen casing
            //or our use of JS's undefined for C# null.
            JsConfig.EmitLowercaseUnderscoreNames = true;
            // JsConfig settings are static, so they apply to all ServiceStack serialization in the
            // process, not only to this instance; ExcludeTypeInfo drops type markers and dates go
            // out as ISO 8601.
            JsConfig.ExcludeTypeInfo = true;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;
            JsConfig.EscapeUnicode = true;

            _serializer = new JsonSerializer<object>();
        }

        /// <summary>
        /// Checks an entity code expression against a comma-separated list of granted codes,
        /// ignoring case; a null expression or a null list passes. Because '|' is split before
        /// '&amp;', '&amp;' binds tighter: for 'A|B&amp;C' with securityInfo 'c,b', the 'A' branch
        /// fails but 'B&amp;C' finds both b and c, giving true. List entries are not trimmed, so
        /// 'a, b' holds ' b', which does not match 'b'.
        /// </summary>
        private bool CheckSecurity(string securityEntity, string securityInfo)
        {
            if (securityEntity == null || securityInfo == null) return true;

            if (securityEntity.Contains('|'))
            {
                return securityEntity.Split('|').Any(c => CheckSecurity(c, securityInfo));
            }

            if (securityEntity.Contains("&"))
            {
                return securityEntity.Split('&').All(c => CheckSecurity(c, securityInfo));
            }

            return securityInfo.ToLower().Split(',').Contains(securityEntity.ToLower());
        }

        /// <summary>
        /// Shared shape of every reply; only SaveFilter's rejection paths set Msg.
        /// </summary>
        private interface IResponse
        {
            bool Success { get; set; }
            string Msg { get; set; }
        }

        private class FilterDefinitionResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public FilterDefinitionData Data { get; set; }
        }

        private class FilterDefinitionData
        {
            public string Name { get; set; }
            /// <summary>
            /// Under lowercase-underscore naming this is written as ispublic, while a name like
            /// IsPublic would come out as is_public.
            /// </summary>
            public bool Ispublic { get; set; }
            public bool Allprojects { get; set; }
            public List<ConditionItem> Conditions { get; set; }
        }

        /// <summary>
        /// Output shape of a stored condition, and also SaveFilter's intermediate form. When read
        /// back, Value is a string or a string array; when saving, it holds the caller's object[].
        /// </summary>
        public class ConditionItem
        {
            public string Open { get; set; }
            public string Field { get; set; }
            public string Caption { get; set; }
            public string Condition { get; set; }
            public object Value { get; set; }
            public string Close { get; set; }
            public string Andor { get; set; }
        }

        /// <summary>
        /// Finds the filter by id within the department and either the given project or all
        /// projects (ProjectId 0), keeping the first one that passes CheckSecurity. If none
        /// matches, the reply is still serialized, with Success false and empty Data.
        /// </summary>
        public string GetFilterDefinition(int filterId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var fdResponse = new FilterDefinitionResponse { Data = new FilterDefinitionData() };
            try
            {
                var filter = _filterManager.GetCollection(x => x.Id == filterId && x.DeptId == deptId && (x.ProjectId == projId || x.ProjectId == 0))
                    .FirstOrDefault(x => CheckSecurity(x.EntityCode, securityInfo));
                if (filter != null)
                {
                    var filterItems = _filterManager.GetFilterItems(filterId);
                    if (filterItems != null && filterItems.Any())
                    {
                        // Maps the two extra captions that GetFields appends back to their field
                        // names LinkagesTitle and NotesAll; only the first match of each caption
                        // is changed.
                        if (filterItems.Any(x => x.Caption == "Linkages: Title"))
                        {
                            filterItems.FirstOrDefault(x => x.Caption == "Linkages: Title").FieldName = "LinkagesTitle";
                        }

                        if (filterItems.Any(x => x.Caption == "Notes (All)"))
                        {
                            filterItems.FirstOrDefault(x => x.Caption == "Notes (All)").FieldName = "NotesAll";
                        }

                        // SaveFilter writes Seq as 1, 2, 3 in the caller's order, so this sort
                        // restores that order.
                        filterItems = filterItems.OrderBy(x => x.Seq);

                        // A value holding "', " or "','" is treated as a quoted list. For example,
                        // "'A','B'" loses its outer quotes to become "A','B", is normalized to
                        // "A', 'B", and splits into ["A","B"]. Any other value, such as "foo", is
                        // returned as a plain string, and Condition is lowercased.
                        fdResponse.Data.Conditions =
                            filterItems.Select(x => new ConditionItem
                            {
                                Open = x.ParenthesisBegin ?? "",
                                Field = x.FieldName,
                                Caption = x.Caption,
                                Condition = x.Condition.ToLower(),
                                Value = x.Value.Contains("', ") || x.Value.Contains("','")
                                    ? x.Value.Substring(1, x.Value.Length - 2).Replace("','", "', '").Split(new[] {"', '"}, StringSplitOptions.RemoveEmptyEntries)
                                    : x.Value,
                                Close = x.ParenthesisEnd ?? "",
                                Andor = x.AndOr
                            }).ToList();
                    }

                    fdResponse.Data.Ispublic = filter.IsPublic;
                    // ProjectId 0 marks a filter shared across all projects.
                    fdResponse.Data.Allprojects = filter.ProjectId == 0;
                    fdResponse.Data.Name = filter.Title;

                    fdResponse.Success = true;
                }
            }
            catch (Exception)
            {
                // Failure shows only as Success false; the exception detail is dropped and Msg
                // stays null.
                fdResponse.Success = false;
            }

            return _serializer.SerializeToString(fdResponse);
        }

        private class FiltersResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public List<FilterItem> Filters { get; set; }
        }

        private class FilterItem
        {
            public int Value { get; set; }
            public string Caption { get; set; }
            public int Projid { get; set; }
        }

        /// <summary>
        /// Lists the filter manager's filters for the entity, project, department and user. It
        /// drops those failing CheckSecurity and any titled "(no filter)" in any case, and returns
        /// id, title and project id for each.
        /// </summary>
        public string GetFilters(string entityCode, int projId, int deptId, int userId, string securityInfo = null)
        {
            var fResponse = new FiltersResponse { Filters = new List<FilterItem>() };
            try
            {
                var filters = _filterManager.GetFilters(entityCode, projId, deptId, userId);
                if (filters != null && filters.Any())
                {
                    filters = filters.Where(x => CheckSecurity(x.EntityCode, securityInfo) && !x.Title.Equals("(no filter)", StringComparison.CurrentCultureIgnoreCase));
                    fResponse.Filters = filters.Select(x => new FilterItem { Value = x.Id, Caption = x.Title, Projid = x.ProjectId}).ToList();
                }

                fResponse.Success = true;
            }
            catch (Exception)
            {
                fResponse.Success = false;
                // Unlike the other methods, this one rethrows, so the caller gets an exception
                // instead of a JSON reply.
                throw;
            }

            return _serializer.SerializeToString(fResponse);
        }

        private class FieldsResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public List<FieldItem> Fields { get; set; }
        }


        private class FieldItem
        {
            public string Caption { get; set; }
            public string Value { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// Returns field metadata for the entity in the given project, sorted by caption. The extra
        /// LinkagesTitle and NotesAll fields are appended after the sorted list where they apply.
        /// </summary>
        public string GetFields(string entityCode, int projId, int deptId, int userId, string securityInfo = null)
        {
            var fResponse = new FieldsResponse { Fields = new List<FieldItem>() };
            // List of entities which support Linkages/Access field types
            List<string> entitiesList = new List<string>()
                                            {
                                                "TestCases", "Bugs", "Contacts", "FunctionalSpecs", "TestSets", "Tests", "Releases", "TestConfigurations",
                                                "ProjectTasks"
                                            };

            try
            {
                var fields = _metadataManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projId);
                if (fields != null && fields.Any())
                {
                    fields = fields.Where(x => CheckSecurity(x.EntityCode, securityInfo));

                    fResponse.Fields = fields.Select(x =>
                    {
                        string name = x.Name;
                        // FolderId is offered as FolderName; GetFieldValues maps the name back and
                        // returns folder names as values.
                        if (x.Name == "FolderId") name = "FolderName";
                        return new FieldItem { Caption = x.Caption, Value = name, Type = x.FieldType };
                    }
                            ).OrderBy((p) => p.Caption).ToList();
                    // Any entity code that starts with lists-*, in any case, also gets the linkage
                    // field.
                    if (entitiesList.Contains(entityCode, StringComparer.CurrentCultureIgnoreCase) || entityCode.ToLower().StartsWith("lists-*"))
                        fResponse.Fields.Add(new FieldItem { Value = "LinkagesTitle", Caption = "Linkages: Title", Type = "TextBox" });
                    //add custom fields here
                    if (fResponse.Fields.Any(x => x.Value == "NotesDescription"))
                    {
                        // Offered only when the entity has a NotesDescription field.
                        fResponse.Fields.Add(new FieldItem { Value = "NotesAll", Caption = "Notes (All)", Type = "TextBox" });
                    }
                }

                fResponse.Success = true;
            }
            catch (Exception)
            {
                fResponse.Success = false;
            }

            return _serializer.SerializeToString(fResponse);
        }

        private class FieldValuesResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public List<FieldValue> Values { get; set; }
        }

        private class FieldValue
        {
            public string Value { get; set; }
            public string Caption { get; set; }
        }

        /// <summary>
        /// Returns the choices for one field, but only when its metadata has a non-blank
        /// DropDownSQL; otherwise the reply is Success true with an empty list. Values arrive
        /// either all as strings (value and caption equal) or all as string pairs (Item1 as value,
        /// Item2 as caption); a mix of both yields an empty list.
        /// </summary>
        public string GetFieldValues(string entityCode, string fieldName, int projId, int deptId, int userId, string securityInfo = null)
        {
            var fvResponse = new FieldValuesResponse { Values = new List<FieldValue>() };
            try
            {
                bool isFolder = false;
                // FolderName is the alias that GetFields exposes; the lookup needs the real name
                // FolderId, and isFolder remembers that the alias was used.
                if (fieldName == "FolderName")
                {
                    fieldName = "FolderId";
                    isFolder = true;
                }
                var field = _metadataManager.GetCollection(x => x.Name == fieldName && x.EntityCode == entityCode && x.ProjectId == projId)
                                            .FirstOrDefault(x => CheckSecurity(x.EntityCode, securityInfo));

                if (field != null)
                {
                    if (!string.IsNullOrWhiteSpace(field.DropDownSQL))
                    {
                        List<object> dropDownValues = _metadataManager.GetDropDownValues(field, projId, deptId);

                        if (dropDownValues != null && dropDownValues.Any())
                        {
                            if (dropDownValues.All(x => x is string))
                            {
                                fvResponse.Values = dropDownValues.Cast<string>().Select(x => new FieldValue { Value = x, Caption = x }).ToList();
                            }
                            else if (dropDownValues.All(x => x is Tuple<string, string>))
                            {
                                // For folders the caption is used as the value too, matching the
                                // FolderName alias, so the pair ("7","Root") gives value and
                                // caption "Root".
                                if (isFolder)
                                    fvResponse.Values = dropDownValues.Cast<Tuple<string, string>>().Select(x => new FieldValue { Value = x.Item2, Caption = x.Item2 }).ToList();
                                else
                                    fvResponse.Values = dropDownValues.Cast<Tuple<string, string>>().Select(x => new FieldValue { Value = x.Item1, Caption = x.Item2 }).ToList();
                            }
                        }
                    }
                }

                fvResponse.Success = true;
            }
            catch (Exception)
            {
                fvResponse.Success = false;
            }

            return _serializer.SerializeToString(fvResponse);
        }

        private class SaveFilterResult : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
            public int Id { get; set; }
        }


        /// <summary>
        /// Creates a filter when filterId is 0, otherwise updates it, then saves its condition
        /// items. The steps run in order: reject reserved titles, convert the conditions, set the
        /// Public - prefix, check for a duplicate title, write the filter, then save the items.
        /// Rejections return Success false with a Msg.
        /// </summary>
        public string SaveFilter(int filterId, string entityCode, string title, bool isPublic, object[] conditions, int projId, int deptId,
            int userId, string securityInfo = null)
        {
            var sfResult = new SaveFilterResult();
            try
            {
                // Reserved titles are compared case-insensitively under the invariant culture.
                if (String.Equals(title, "(no filter)", StringComparison.InvariantCultureIgnoreCase) || String.Equals(title, "(grouping filter)", StringComparison.InvariantCultureIgnoreCase))
                {
                    sfResult.Success = false;
                    sfResult.Msg = $"Filter with name '{title}' is not allowed";
                    return _serializer.SerializeToString(sfResult);
                }

                // Each element must be a ConditionParams, such as one from GetConditionItem. Any
                // other type throws InvalidCastException, and a null array also throws; the catch
                // turns both into Success false.
                var condItems = Array.ConvertAll(conditions, x =>
                {
                    var condItem = (ConditionParams)x;
                    return new ConditionItem
                    {
                        Caption = condItem.Caption,
                        Andor = condItem.Andor,
                        Open = condItem.Open,
                        Close = condItem.Close,
                        Condition = condItem.Condition,
                        Field = condItem.Field,
                        Value = condItem.Val
                    };
                }).ToList();
                // The prefix follows the visibility flag both ways: public "Q" becomes "Public -
                // Q", and private "Public - Q" becomes "Q". This runs before the duplicate checks,
                // so titles are compared in their stored form.
                if (isPublic)
                {
                    if (!title.StartsWith("Public - "))
                    {
                        title = $"Public - {title}";
                    }
                }
                else
                {
                    if (title.StartsWith("Public - "))
                    {
                        title = title.Substring("Public - ".Length); //get rid of the 'Public - '
                    }
                }

                Filter filter = null;
                // A new filter is created only when the entity code passes CheckSecurity;
                // otherwise filter stays null.
                if (filterId == 0)
                {
                    if(CheckSecurity(entityCode, securityInfo))
                    {
                        //Adding a new filter
                        Filter existingFilter;
                        // A public title must be unique per entity and project across all users; a
                        // private one only among the caller's own filters.
                        if(isPublic)
                        {
                            existingFilter = _filterManager.GetCollection(x => x.Title == title && x.EntityCode == entityCode && x.ProjectId == projId).FirstOrDefault();
                        }
                        else
                        {
                            existingFilter = _filterManager.GetCollection(x => x.Title == title && x.ProjectId == projId && x.UpdateUserId == userId && x.EntityCode == entityCode).FirstOrDefault();
                        }
                        if (existingFilter != null)
                        {
                            sfResult.Success = false;
                            sfResult.Msg = $"This filter name ('{title}') is already being used, please choose a different name";

                            return _serializer.SerializeToString(sfResult);
                        }

                        // The caller is recorded as both creator and updater, and FilterType is
                        // fixed to Standard; the returned record supplies the Id used for the
                        // items.
                        filter = _filterManager.Add(new Filter
                        {
                            EntityCode = entityCode,
                            DeptId = deptId,
                            IsPublic = isPublic,
                            Title = title,
                            UpdateUserId = userId,
                            DateCreated = DateTime.Now,
                            DateUpdated = DateTime.Now,
                            ProjectId = projId,
                            CreateUserId = userId,
                            FilterType = "Standard"
                        });
                    }
                }
                else
                {
                    // The filter's own id is excluded, so keeping the same title on edit is not a
                    // conflict. The check is scoped to the department, and for a private save only
                    // the caller's filters count.
                    var existingFilter = _filterManager.GetCollection(x=>x.DeptId == deptId && x.Id != filterId && x.Title == title && x.EntityCode == entityCode && x.ProjectId == projId && (isPublic || x.UpdateUserId == userId)).Any();

                    if (existingFilter)
                    {
                        sfResult.Success = false;
                        sfResult.Msg = $"This filter name ('{title}') is already being used, please choose a different name";

                        return _serializer.SerializeToString(sfResult);
                    }
                    //Editing existing filter
                    filter = _filterManager.Get((filterId));
                    // An edit needs the filter to be in this department and, if private, owned by
                    // the caller; otherwise filter is nulled and no update or item save runs.
                    // ProjectId is overwritten with projId, so an all-projects filter becomes
                    // project-specific unless projId is 0.
                    if (filter != null && (filter.DeptId != deptId || (!filter.IsPublic && filter.UpdateUserId != userId)))
                    {
                        filter = null;
                    }
                    if(filter != null && CheckSecurity(filter.EntityCode, securityInfo))
                    {
                        filter.Title = title;
                        filter.IsPublic = isPublic;
                        filter.ProjectId = projId;
                        _filterManager.Update(filter);
                    }
                }

                var filterItems = new List<ZALNETIA.Common.Domain.FilterItem>();
                if (condItems.Any())
                {
                    filterItems.AddRange(condItems.Select(x =>
                    {
                        // Flattens Val to strings: ["A","B"] becomes "'A', 'B'", the quoted list
                        // that GetFilterDefinition splits again, while a single value ["x"] is
                        // stored unquoted as "x".
                        var valArr = Array.ConvertAll((object[])x.Value, s => s.ToString());
                        var sb = new StringBuilder();
                        foreach (var s in valArr)
                        {
                            // In case of Image or Text the length will be 1 so no quotes
                            if (valArr.Length == 1)
                            {
                                sb.Append(s);

                            }
                            else
                            {
                                // Multiple values are quoted, as used by the IN operator
                                sb.AppendFormat("'{0}'", s);
                            }

                            if (s != valArr.LastOrDefault())
                            {
                                sb.Append(", ");
                            }
                        }
                        // Seq is the condition's position in condItems plus one.
                        return new ZALNETIA.Common.Domain.FilterItem
                        {
                            FilterId = filter.Id,
                            Seq = condItems.IndexOf(x) + 1,
                            Caption = x.Caption,
                            FieldName = x.Field,
                            Condition = x.Condition,
                            Value = sb.ToString(),
                            AndOr = x.Andor,
                            ParenthesisBegin = x.Open,
                            ParenthesisEnd = x.Close
                        };
                    }));
                }
               
                if (filter != null && CheckSecurity(filter.EntityCode, securityInfo))
                {
                    // The list goes with the filter's id and entity code, and is passed even when
                    // empty, so saving with no conditions uses the same call.
                    _filterManager.SaveFilterItems(filter.Id, filterItems, filter.EntityCode);
                }

                // Id is 0 when no filter was created or found.
                sfResult.Id = filter?.Id ?? 0;
                sfResult.Success = true;
            }
            catch (Exception)
            {
                sfResult.Success = false;
            }
            return _serializer.SerializeToString(sfResult);
        }


        private class DeleteFilterResponse : IResponse
        {
            public bool Success { get; set; }
            public string Msg { get; set; }
        }

        /// <summary>
        /// Removes the filter only if it passes CheckSecurity, belongs to the department, lies in
        /// the given project or all projects, and is public or owned by the caller. A filter that
        /// fails these checks stays in place, and the reply still reports Success true.
        /// </summary>
        public string DeleteFilter(int filterId, int projId, int deptId, int userId, string securityInfo = null)
        {
            var dfResult = new DeleteFilterResponse();
            try
            {
                var filter = _filterManager.Get(filterId);
                if (CheckSecurity(filter.EntityCode, securityInfo) && filter.DeptId == deptId && (filter.ProjectId == projId || filter.ProjectId == 0)
                    && (filter.IsPublic || filter.UpdateUserId == userId)){
                    _filterManager.Remove(filterId);                    
                }
                dfResult.Success = true;
            }
            catch (Exception)
            {
                dfResult.Success = false;
            }
            return _serializer.SerializeToString(dfResult);
        }

        /// <summary>
        /// Gives COM clients a fresh ConditionParams to fill and put in SaveFilter's conditions
        /// array.
        /// </summary>
        public ConditionParams GetConditionItem()
        {
            return new ConditionParams();
        }
    }
}
