/*
 * Turns a free-text search request into an Expression<Func<T, bool>> filter for entities of type
 * T. GetExpression reads the search target: all fields, notes, ids, linked titles, or one named
 * field. It then hands off to builders that work in one of three ways. Long-text fields such as
 * notes, descriptions, steps and results become a Sql.CustomIn test on the entity Id against a
 * SELECT from a per-field SQL function. Plain properties are matched by reflection according to
 * their CLR type, and custom metadata fields according to their declared FieldType.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using System.Reflection;
using ZALNETIA.Common.Constants;
using ServiceStack.OrmLite;
using ZALNETIA.Common;
using System.Linq;
using ZALNETIA.Common.Extensions;
using ServiceStack.FluentValidation.Internal;
using ZALNETIA.Common.Domain;
using System.Collections.Generic;

namespace ralbeRio.Service
{
    /// <summary>
    /// Static helper with no state, so each call builds a new expression tree; T is limited to
    /// IEntity, and the Id-based builders also need T to implement IIdentifiableEntity&lt;int&gt;.
    /// </summary>
    public static class SearchByKeywordHelper<T> where T : IEntity
    {
        /// <summary>
        /// searchWhere is lowercased before the switch, so "AllFields" and "allfields" take the
        /// same path; a null searchWhere throws NullReferenceException here. Any value that is not
        /// one of the keywords is treated as a field or property name.
        /// </summary>
        public static Expression<Func<T, bool>> GetExpression(string searchWhere, string searchWhat, List<Metadata> fields, int projId, string dateFormat = "dd/MM/yy")
        {
            switch (searchWhere.ToLower())
            {
                case "allfields":
                    return SearchInAll(searchWhat, fields, projId, dateFormat);
                case "allfieldswithnotes":
                    // Combines the all-fields predicate and the notes predicate with Or, so an
                    // entity matches when either side matches.
                    return SearchInAll(searchWhat, fields, projId, dateFormat).Or(SearchPhraseInNotes(searchWhat, projId));
                case "notes":
                    return SearchPhraseInNotes(searchWhat, projId);
                case "ids":
                    return SearchInIds(searchWhat);
                case "linkagestitle":
                    return SearchLinkagesTitle(searchWhat, projId);
                default:
                    // Unknown keywords fall through to per-field handling, which may throw
                    // ArgumentException when searchWhat cannot be matched against that field.
                    return SearchInRegularField(searchWhere, searchWhat, fields, projId, dateFormat);
            }
        }

        /// <summary>
        /// Resolves one named field in a fixed order: special text fields checked by name and
        /// entity code, then custom metadata fields, then a public property of T. Returns the first
        /// predicate that is built and throws when none can be.
        /// </summary>
        private static Expression<Func<T, bool>> SearchInRegularField(string searchWhere, string searchWhat, List<Metadata> fields, int projId, string dateFormat = "dd/MM/yy")
        {
            // "description" goes to the SQL phrase search only for the six entity codes listed;
            // for other entities it falls through to an ordinary property lookup named
            // Description.
            if (searchWhere.ToLower() == "description")
            {
                var entityCode = EntityExtension.GetEntityName<T>().ToEntityCode();
                if (entityCode == EntityCode.Test || entityCode == EntityCode.LIBRARY || entityCode == EntityCode.Testcycle || entityCode == EntityCode.Defect || entityCode == EntityCode.RISK || entityCode == EntityCode.IDEA)
                {
                    return SearchPhraseInDescriptions(searchWhat, projId);
                }
            }
            // The steps, expected, actual and resolution keywords below are honoured only for
            // Defect entities; for any other T they drop through to the property lookup.
            if (searchWhere.ToLower() == "stepstorepro" && EntityExtension.GetEntityName<T>().ToEntityCode() == EntityCode.Defect)
            {
                return SearchPhraseInDefectSteps(searchWhat, projId);
            }
            if (searchWhere.ToLower() == "expectedresults" && EntityExtension.GetEntityName<T>().ToEntityCode() == EntityCode.Defect)
            {
                return SearchPhraseInDefectExpectedResults(searchWhat, projId);
            }
            if (searchWhere.ToLower() == "actualresults" && EntityExtension.GetEntityName<T>().ToEntityCode() == EntityCode.Defect)
            {
                return SearchPhraseInDefectActualResults(searchWhat, projId);
            }
            if (searchWhere.ToLower() == "resolution" && EntityExtension.GetEntityName<T>().ToEntityCode() == EntityCode.Defect)
            {
                return SearchPhraseInDefectResolution(searchWhat, projId);
            }
            // Testcycle uses the singular "expectedresult", while Defect uses the plural
            // "expectedresults", so the two keywords route to different SQL functions.
            if (searchWhere.ToLower() == "expectedresult" && EntityExtension.GetEntityName<T>().ToEntityCode() == EntityCode.Testcycle)
            {
                return SearchPhraseInTestExpectedResult(searchWhat, projId);
            }
            if (searchWhere.ToLower() == "steps" && EntityExtension.GetEntityName<T>().ToEntityCode() == EntityCode.Testcycle)
            {
                return SearchPhraseInSteps(searchWhat, projId);
            }
            // Stays null if the custom-field path does not apply or returns nothing, which is what
            // triggers the property fallback below.
            Expression<Func<T, bool>> expression = null;
            // The prefix test is case-sensitive, unlike the keyword checks above, so "customX"
            // skips custom-field handling and is looked up only as a property.
            if (searchWhere.StartsWith("Custom"))
            {
                expression = SearchInCustomField(searchWhere, searchWhat, fields, dateFormat);
            }
            // A custom field whose FieldType has no case in SearchInCustomField also ends up here
            // and is searched as a plain property.
            if (expression == null)
            {
                expression = SearchInProperty(searchWhere, searchWhat, dateFormat);
                if (expression == null)
                {
                    // Reached when T has no such property or searchWhat cannot be turned into a
                    // value of its type (e.g. "abc" for an int). The message uses the metadata
                    // Caption when a field of that Name exists, otherwise the raw name.
                    throw new ArgumentException(string.Format("'{0}' is a wrong value type for the field '{1}'.", searchWhat, (fields?.FirstOrDefault(x => x.Name == searchWhere))?.Caption ?? searchWhere));
                }
            }

            return expression;
        }

        /// <summary>
        /// Matches entities whose linked items have a title containing the text, through the
        /// SearchInLinkedTitles SQL function scoped by project and entity name.
        /// </summary>
        private static Expression<Func<T, bool>> SearchLinkagesTitle(string searchWhat, int projId)
        {
            // GetInterfaces includes inherited interfaces, so T qualifies if any base type
            // implements IIdentifiableEntity<int>; otherwise the method returns null.
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                string entityName = EntityExtension.GetEntityName<T>();
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                // The property name comes from a lambda over the interface, so the member accessed
                // on T is whatever the interface's Id is named.
                var member = Expression.Property(param, idExpression.GetMember().Name);
                // The search text is embedded in SQL text with single quotes doubled, e.g. O'Brien
                // becomes O''Brien, so it stays inside its quoted literal. The resulting
                // Sql.CustomIn call on Id is only meaningful to the query translator, not when run
                // in memory.
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInLinkedTitles({0},'{1}', '{2}')",projId ,entityName, searchWhat.Replace("'", "''")))
                }), param);
            }

            // Null here means T has no int Id; GetExpression callers receive null rather than an
            // exception.
            return null;
        }

        /// <summary>
        /// Same Id-subquery pattern as the linked-title search, using the SearchInNotes SQL
        /// function with project id, entity name and quote-doubled text.
        /// </summary>
        private static Expression<Func<T, bool>> SearchNotes(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                string entityName = EntityExtension.GetEntityName<T>();
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInNotes({0},'{1}', '{2}')",projId ,entityName, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase variant of the notes search. This is the one GetExpression uses for "notes" and
        /// for "allfieldswithnotes".
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInNotes(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                string entityName = EntityExtension.GetEntityName<T>();
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInNotes({0},'{1}', '{2}')",projId ,entityName, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Id-subquery search through the SearchInDescriptions SQL function, taking project id,
        /// entity name and text.
        /// </summary>
        private static Expression<Func<T, bool>> SearchDescriptions(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                string entityName = EntityExtension.GetEntityName<T>();
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInDescriptions({0},'{1}', '{2}')",projId ,entityName, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase variant of the description search, used for the six entity codes checked in
        /// SearchInRegularField.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInDescriptions(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                string entityName = EntityExtension.GetEntityName<T>();
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInDescriptions({0},'{1}', '{2}')",projId ,entityName, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Unlike the notes and description searches, the steps functions take only the project id
        /// and the text, with no entity name.
        /// </summary>
        private static Expression<Func<T, bool>> SearchSteps(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInSteps({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase steps search, used for the "steps" keyword when T is a Testcycle.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInSteps(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInSteps({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }


        /// <summary>
        /// Ors together a per-field search over every metadata field except notes, linked-count
        /// fields and button, file, folder and text-area field types.
        /// </summary>
        private static Expression<Func<T, bool>> SearchInAll(string searchWhat, List<Metadata> fields, int projId, string dateFormat = "dd/MM/yy")
        {
            Expression<Func<T, bool>> lambda = null;
            // Only field names are passed on; the full metadata list is still handed to
            // SearchInRegularField so custom fields and captions can be resolved.
            foreach (var field in fields.Where(x => x.Name != "NotesDescription" && !x.Name.StartsWith("NbrLinked") && x.FieldType != FieldTypes.Button.ToString() && x.FieldType != FieldTypes.FileSelect.ToString() && x.FieldType != FieldTypes.FolderSelect.ToString() && x.FieldType != FieldTypes.TextArea.ToString()).Select(x => x.Name))
            {
                // A field that cannot take searchWhat throws and is skipped, so "abc" only
                // contributes text and matching fields, and numeric fields drop out.
                try
                {
                    lambda = lambda.Or(SearchInRegularField(field, searchWhat, fields, projId, dateFormat));
                }
                catch
                {
                    //nothing to do, just ignore the error
                }
            }

            // The result starts as null and is only reassigned after a field builds without
            // throwing, so it stays null when no field is eligible or every field fails.
            return lambda;
        }

        /// <summary>
        /// Builds "Id is in the given list" from a comma-separated string such as "3, 7,,12".
        /// </summary>
        private static Expression<Func<T, bool>> SearchInIds(string searchWhat)
        {
            Expression<Func<T, bool>> lambda = null;
            // For "3, 7,,12" the split gives "3", " 7", "" and "12"; the empty entry is skipped
            // below.
            var arrSearchIds = searchWhat.Split(',');
            List<ConstantExpression> expressions = new List<ConstantExpression>();
            foreach (var item in arrSearchIds)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    // Convert.ToInt32 accepts surrounding spaces, so " 7" gives 7. A non-numeric
                    // entry such as "x" throws FormatException, and a value beyond the int range
                    // throws OverflowException.
                    expressions.Add(Expression.Constant(Convert.ToInt32(item)));
                }
            }
            // With no usable ids the method returns null rather than a predicate that matches
            // nothing.
            if (expressions.Count > 0)
            {
                var xParameter = Expression.Parameter(typeof(T), "x");
                // The Id property is found by reflection, case-insensitively, so unlike the
                // Id-subquery searches this does not require IIdentifiableEntity<int>.
                var xIdPropertyAccess = xParameter.Type.GetProperty("Id", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                if (xIdPropertyAccess != null)
                {
                    MemberExpression obj = Expression.MakeMemberAccess(xParameter, xIdPropertyAccess);
                    var varType = obj.Type;
                    // Each parsed int is converted to the property's actual type, e.g. a long Id
                    // gets a long[] { 3, 7, 12 }, so the array element type matches the member
                    // being tested.
                    var partialLocation = Expression.NewArrayInit(varType, expressions.Select(cExp => Expression.Constant(Convert.ChangeType(cExp.Value, varType))).ToArray());
                    // Arrays implement ICollection<T>, so the array literal can serve as the
                    // instance for Contains, giving new[] { 3, 7, 12 }.Contains(x.Id).
                    var containsMethodExp = typeof(ICollection<>).MakeGenericType(varType).GetMethod("Contains");
                    lambda = Expression.Lambda<Func<T, bool>>(Expression.Call(partialLocation, containsMethodExp,
                                          obj),
                                 xParameter);
                }
            }

            // Null when the ids list was empty or T has no public Id property.
            return lambda;
        }

        /// <summary>
        /// Looks up a public instance property by name, ignoring case, and builds a type-aware
        /// match for it. Returns null when the property is missing or the text does not fit its
        /// type.
        /// </summary>
        private static Expression<Func<T, bool>> SearchInProperty(string property, string searchWhat, string dateFormat = "dd/MM/yy")
        {
            Expression<Func<T, bool>> lambda = null;
            var param = Expression.Parameter(typeof(T), "x");
            // BindingFlags.IgnoreCase lets "title" find a property declared as Title.
            var propertyInfo = param.Type.GetProperty(property, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
            if (propertyInfo != null)
            {
                lambda = GetContainsExpression(param, propertyInfo, searchWhat, dateFormat);
            }
            return lambda;
        }

        /// <summary>
        /// Id-subquery search on test expected results through SearchInTestExpectedResult, with
        /// project id and text only.
        /// </summary>
        private static Expression<Func<T, bool>> SearchTestExpectedResult(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInTestExpectedResult({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase variant of the expected-result search, used for "expectedresult" on Testcycle
        /// entities.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInTestExpectedResult(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInTestExpectedResult({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Id-subquery search on defect steps through SearchInDefectSteps.
        /// </summary>
        private static Expression<Func<T, bool>> SearchDefectSteps(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInDefectSteps({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase defect-steps search, used for "stepstorepro" on Defect entities.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInDefectSteps(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInDefectSteps({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Id-subquery search on defect expected results through SearchInDefectExpectedResults.
        /// </summary>
        private static Expression<Func<T, bool>> SearchDefectExpectedResults(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInDefectExpectedResults({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Id-subquery search on defect actual results through SearchInDefectActualResults.
        /// </summary>
        private static Expression<Func<T, bool>> SearchDefectActualResults(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInDefectActualResults({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Id-subquery search on defect resolutions through SearchInDefectResolution.
        /// </summary>
        private static Expression<Func<T, bool>> SearchDefectResolution(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchInDefectResolution({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase variant for defect expected results, used for "expectedresults" on Defect
        /// entities.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInDefectExpectedResults(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInDefectExpectedResults({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase variant for defect actual results, used for "actualresults" on Defect entities.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInDefectActualResults(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInDefectActualResults({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Phrase variant for defect resolutions, used for "resolution" on Defect entities.
        /// </summary>
        private static Expression<Func<T, bool>> SearchPhraseInDefectResolution(string searchWhat, int projId)
        {
            if (typeof(T).GetInterfaces().Any(x => x.GetTypeInfo() == typeof(IIdentifiableEntity<int>)))
            {
                var param = Expression.Parameter(typeof(T), "entity");
                Expression<Func<IIdentifiableEntity<int>, object>> idExpression = (x) => x.Id;
                var member = Expression.Property(param, idExpression.GetMember().Name);
                return Expression.Lambda<Func<T, bool>>(Expression.Call(typeof(Sql), "CustomIn", new Type[] { typeof(int) }, new Expression[]
                    {
                    member,
                    Expression.Constant(string.Format("SELECT Id FROM SearchPhraseInDefectResolution({0}, '{1}')", projId, searchWhat.Replace("'", "''")))
                    }), param);
            }
            return null;
        }

        /// <summary>
        /// Chooses the comparison by property type. Dates match by formatted-text containment,
        /// strings by Contains, bools by a y/n flag, and numeric types by equality with the parsed
        /// value. Returns null when the text cannot be parsed for the type or the type is not
        /// handled.
        /// </summary>
        private static Expression<Func<T, bool>> GetContainsExpression(ParameterExpression param, PropertyInfo propertyInfo, string searchWhat, string dateFormat = "dd/MM/yy")
        {
            Expression<Func<T, bool>> lambda = null;
            var propertyAccess = Expression.MakeMemberAccess(param, propertyInfo);
            // Dates are compared as text, so partial input works. With format dd/MM/yy, 5 March
            // 2024 renders as "05/03/24", which contains "03/24".
            if (propertyInfo.PropertyType == typeof(DateTime) || propertyInfo.PropertyType == typeof(DateTime?))
            {
                var isNullableDate = propertyInfo.PropertyType == typeof(DateTime?);
                // A nullable date is read through .Value, so the HasValue guard added below is
                // needed to keep null dates out of the ToString call.
                Expression dateAccess = isNullableDate ? Expression.Property(propertyAccess, "Value") : (Expression)propertyAccess;
                var searchWhatConstant = Expression.Constant(searchWhat);
                MethodInfo toStringMethodInfo = typeof(DateTime).GetMethod("ToString", new[] { typeof(string) });
                var dateFormatConstant = Expression.Constant(dateFormat);
                MethodInfo containsMethodInfo = typeof(string).GetMethod("Contains", new[] { typeof(string) });
                // Forms date.ToString(dateFormat).Contains(searchWhat); the format passed in
                // decides which parts of the date can be matched.
                Expression dateBody = Expression.Call(Expression.Call(dateAccess, toStringMethodInfo, dateFormatConstant), containsMethodInfo, searchWhatConstant);
                if (isNullableDate)
                {
                    // AndAlso short-circuits, so entities with no date evaluate to false instead
                    // of reaching .Value.
                    dateBody = Expression.AndAlso(Expression.Property(propertyAccess, "HasValue"), dateBody);
                }
                lambda = Expression.Lambda<Func<T, bool>>(dateBody, param);
            }
            else if (propertyInfo.PropertyType == typeof(string))
            {
                var body = Expression.Constant(searchWhat);
                MethodInfo method = typeof(string).GetMethod("Contains", new[] { typeof(string) });
                // A plain x.Prop.Contains(searchWhat) call; how case is treated depends on the
                // query provider or, in memory, on string.Contains.
                lambda = Expression.Lambda<Func<T, bool>>(Expression.Call(propertyAccess, method, body), param);
            }
            else if (propertyInfo.PropertyType == typeof(bool) || propertyInfo.PropertyType == typeof(bool?))
            {
                // Only "y", "n" or blank (any case) give a value. For anything else, such as
                // "yes", val stays null and no predicate is built.
                bool? val = null;
                // Blank input counts as false, so searching a flag with an empty string finds the
                // entities where it is off.
                if (string.IsNullOrWhiteSpace(searchWhat) || searchWhat.ToLower() == "n")
                {
                    val = false;
                }
                else if (searchWhat.ToLower() == "y")
                {
                    val = true;
                }

                if (val != null)
                {
                    // A bool? property is compared to a typed nullable constant. A plain bool uses
                    // the property itself for true or its negation for false, e.g. "n" gives
                    // !x.Active.
                    var standardExpression = propertyInfo.PropertyType == typeof(bool?) ? (Expression)Expression.Equal(propertyAccess, Expression.Constant(val, typeof(bool?))) : val.Value ? (Expression)propertyAccess : Expression.Not(propertyAccess);
                    
                    lambda = Expression.Lambda<Func<T, bool>>(standardExpression, param);
                }
            }
            else
            {
                // Nullable numeric properties are parsed by their underlying type, so int? is
                // handled like int.
                var nullableType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
                ConstantExpression body = null;
                // The int check stands alone, while the checks from uint on form a single else-if
                // chain; for an int property none of the later branches match, so body keeps the
                // int parse result.
                if (nullableType == typeof(int))
                {
                    int value = 0;
                    var isConvertible = int.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }

                // Each numeric branch leaves body null when TryParse fails, e.g. "300" for a byte
                // or "1.5" for an int, and that causes the method to return null.
                if (nullableType == typeof(uint))
                {
                    uint value = 0;
                    var isConvertible = uint.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(short))
                {
                    short value = 0;
                    var isConvertible = short.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(ushort))
                {
                    ushort value = 0;
                    var isConvertible = ushort.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(long))
                {
                    long value = 0;
                    var isConvertible = long.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(ulong))
                {
                    ulong value = 0;
                    var isConvertible = ulong.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(byte))
                {
                    byte value = 0;
                    var isConvertible = byte.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(sbyte))
                {
                    sbyte value = 0;
                    var isConvertible = sbyte.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(decimal))
                {
                    decimal value = 0;
                    var isConvertible = decimal.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(double))
                {
                    // double.TryParse and the other parses here use the current culture, so the
                    // decimal separator accepted follows it.
                    double value = 0;
                    var isConvertible = double.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }
                else if (nullableType == typeof(float))
                {
                    float value = 0;
                    var isConvertible = float.TryParse(searchWhat, out value);
                    if (isConvertible)
                    {
                        body = Expression.Constant(value);
                    }
                }


                // Body is also null for property types with no branch above, such as Guid or
                // enums, so those properties return null.
                if (body != null)
                {
                    // The constant is converted to the property's exact type, e.g. 42 becomes
                    // (int?)42 for an int? property, because Expression.Equal needs both sides to
                    // have the same type.
                    lambda = Expression.Lambda<Func<T, bool>>(Expression.Equal(propertyAccess, Expression.Convert(body, propertyAccess.Type)), param);
                }

            }
            return lambda;
        }

        /// <summary>
        /// Builds predicates for custom metadata fields by their declared FieldType. Returns null
        /// when the name has no metadata entry or its type has no case here, and the caller then
        /// tries a property lookup.
        /// </summary>
        private static Expression<Func<T, bool>> SearchInCustomField(string property, string searchWhat, List<Metadata> fields, string dateFormat = "dd/MM/yy")
        {
            Expression<Func<T, bool>> expression = null;
            // Matching by Name is exact and case-sensitive, unlike the reflection lookups that
            // follow.
            var field = fields.FirstOrDefault(x => x.Name == property);
            if (field == null) return expression;

            switch (field.FieldType)
            {
                case "ComboBoxSQLLookUp":
                case "ComboBoxSQLLookUpSub":
                    // The search text is a comma list, and each entry becomes its own equality
                    // test; the tests are Ored together.
                    var arrStatus = searchWhat.Split(',');
                    for (int i = 0; i < arrStatus.Length; i++)
                    {
                        // Spaces and then surrounding single quotes are stripped, so "'Open',
                        // 'Closed'" yields "Open" and "Closed".
                        ConstantExpression constantExpression = Expression.Constant(arrStatus[i].Trim().TrimStart('\'').TrimEnd('\''));
                        var xParameter = Expression.Parameter(typeof(T), "x");
                        var xPropertyAccess = xParameter.Type.GetProperty(property, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                        // Compares the property to a string constant, so Expression.Equal throws
                        // if the property is not a string, and MakeMemberAccess throws if T has no
                        // such property.
                        BinaryExpression equal = Expression.Equal(Expression.MakeMemberAccess(xParameter, xPropertyAccess), constantExpression);
                        // Starts from null and adds one Or per entry, giving x.F == "Open" || x.F
                        // == "Closed" for the example above.
                        expression = expression.Or(Expression.Lambda<Func<T, bool>>(equal, xParameter));
                    }
                    break;
                // Date fields are routed through Sql.StringToDate, so the stored value is
                // converted to a DateTime before formatting and matching, as with the native date
                // properties above.
                case "ComboBoxDate":
                case "TextBoxDate":
                    var xDateParameter = Expression.Parameter(typeof(T), "x");
                    var propertAccessInfo = xDateParameter.Type.GetProperty(property, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                    if (propertAccessInfo != null)
                    {
                        var expMemberAccess = Expression.MakeMemberAccess(xDateParameter, propertAccessInfo);
                        var searchWhatConstant = Expression.Constant(searchWhat);
                        var miStringToDate = typeof(Sql).GetMethod("StringToDate", new[] { typeof(string) });
                        MethodInfo miToString = typeof(DateTime).GetMethod("ToString", new[] { typeof(string) });
                        var dateFormatConstant = Expression.Constant(dateFormat);
                        MethodInfo miContains = typeof(string).GetMethod("Contains", new[] { typeof(string) });
                        // Forms Sql.StringToDate(x.F).ToString(dateFormat).Contains(searchWhat);
                        // it is left null when T has no such property.
                        expression = Expression.Lambda<Func<T, bool>>(Expression.Call(Expression.Call(Expression.Call(miStringToDate, expMemberAccess), miToString, dateFormatConstant), miContains, searchWhatConstant), xDateParameter);
                    }
                    break;
            }

            // Null here sends SearchInRegularField to the plain property search with the same
            // field name.
            return expression;
        }
    }
}
