/*
 * Renames field names between internal and external form, looked up by entity code in two
 * hand-kept tables that mirror each other. The string overloads translate a single name and return
 * it, or return the input unchanged whenever no rule applies. The generic overloads rewrite, in
 * place, the Name property of elements in a sequence, applying one rule at a time through a small
 * expression built and compiled for each rule. Internal-to-external uses the first table and
 * external-to-internal uses the second. A rule added to one table must be added, reversed, to the
 * other, or a name sent through both tables will not come back as it was.
 */
using ralbeRio.Service.Entity.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service
{
    /// <summary>
    /// Renames field names between the prideDex and the external API, keyed by entity code.
    /// Internal names such as BugId and FolderId become the external names Id and FolderName.
    /// </summary>
    public static class ReplaceFieldHelper
    {
        #region Definitions

        /// <summary>
        /// Pairs one entity code with its rename map; both tables are lists of these.
        /// </summary>
        public class InformationForReplaceOperation
        {
            /// <summary>
            /// Lookup key. Every lookup takes the first entry with a matching code, so a second
            /// entry with the same code would never be read.
            /// </summary>
            public EntityCode CodeOfEntity { get; set; }
            /// <summary>
            /// Maps a source field name to its target name. Keys match case-sensitively, both in
            /// the dictionary lookup and in the Name comparison in Replace.
            /// </summary>
            public Dictionary<string, string> FieldsForReplace { get; set; }
        }

        /// <summary>
        /// Internal-to-external rules. In each entry no target name is also a source name of that
        /// entry, so an element is renamed at most once per call and the order in which the
        /// dictionary is walked does not change the result.
        /// </summary>
        public static readonly List<InformationForReplaceOperation> InformationForReplaceOperationsFromInternalValue = new List<InformationForReplaceOperation>
        {
            new InformationForReplaceOperation
            {
                // For example, for Bugs, BugId becomes Id and FolderId becomes FolderName, while
                // any other Bugs field keeps its name.
                CodeOfEntity = EntityCode.Bugs,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "BugId", "Id" },
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.FunctionalSpecs,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "FunctSpecId", "Id" },
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.PROJECTTEST,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "TestId", "Id" },
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestSet,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "TestSetId", "Id" },
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestConfigurations,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "ConfigId", "Id" },
                    { "ConfigurationName", "Title" },
                    { "FolderId", "FolderName" }
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestRun,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "TestRunId", "Id" }
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Contact,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "ContactId", "Id" },
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Task,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "TaskId", "Id" },
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.WHITEPOST,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "FolderId", "FolderName" },
                    { "ParentId", "ParentName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.LIBRARY,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "FolderId", "FolderName" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestRunResult,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "TestRunResultId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.PROJECT,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "ProjId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Depts,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "DeptId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Users,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "UserId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestSetItem,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "TestSetItemId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.USERCUSTOMLIST,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "ListId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.ADMINALERT,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "AlertId", "Id" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.USERALERT,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "AlertId", "Id" },
                }
            }
        };

        /// <summary>
        /// External-to-internal rules; each entry is the inverse of the same entity's entry in the
        /// table above. Many entities share the external name Id, so only the entity code tells
        /// them apart: Id goes back to BugId for Bugs but to TaskId for Task. ADMINALERT and
        /// USERALERT both map Id back to AlertId.
        /// </summary>
        public static readonly List<InformationForReplaceOperation> InformationForReplaceOperationsFromExternalValue = new List<InformationForReplaceOperation>
        {
            new InformationForReplaceOperation
            {
                // Reverse of the Bugs rule: Id becomes BugId and FolderName becomes FolderId, so a
                // Bugs name passed through both tables comes back unchanged.
                CodeOfEntity = EntityCode.Bugs,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "BugId" },
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.FunctionalSpecs,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "FunctSpecId" },
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.PROJECTTEST,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "TestId" },
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestSet,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "TestSetId" },
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestConfigurations,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "ConfigId" },
                    { "Title", "ConfigurationName" },
                    { "FolderName", "FolderId" }
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestRun,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "TestRunId" }
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Contact,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "ContactId" },
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Task,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "TaskId" },
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.WHITEPOST,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "FolderName", "FolderId" },
                    { "ParentName", "ParentId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.LIBRARY,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "FolderName", "FolderId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestRunResult,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "TestRunResultId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.PROJECT,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "ProjId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Depts,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "DeptId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.Users,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "UserId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.TestSetItem,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "TestSetItemId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.USERCUSTOMLIST,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "ListId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.ADMINALERT,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "AlertId" },
                }
            },
            new InformationForReplaceOperation
            {
                CodeOfEntity = EntityCode.USERALERT,
                FieldsForReplace = new Dictionary<string, string>
                {
                    { "Id", "AlertId" },
                }
            }
        };

        #endregion

        /// <summary>
        /// Translates one internal name to its external form. Tracing (Bugs, "BugId"): the Bugs
        /// entry is found, the key exists, and "Id" is returned. (Bugs, "Title") has no key and
        /// returns "Title". An entity code with no entry also returns the input.
        /// </summary>
        public static string ReplaceInternalValueOfFieldName(EntityCode entityCode, string fieldName)
        {
            // FirstOrDefault yields the first entry with this code, or null when the entity has no
            // rules.
            var information = InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
            // Null, empty or whitespace names are returned as given, so a null input yields null
            // before the dictionary lookup, which would throw on a null key.
            if (string.IsNullOrWhiteSpace(fieldName) || information?.FieldsForReplace == null)
            {
                return fieldName;
            }
            // Matching is exact, including case: "bugid" for Bugs is not renamed.
            if (!information.FieldsForReplace.ContainsKey(fieldName))
            {
                return fieldName;
            }

            return information.FieldsForReplace[fieldName];
        }
        /// <summary>
        /// Same steps as above, over the external table. (Task, "Id") returns "TaskId", while
        /// (LIBRARY, "Id") returns "Id", because LIBRARY has only a FolderName rule.
        /// </summary>
        public static string ReplaceExternalValueOfFieldName(EntityCode entityCode, string fieldName)
        {
            var information = InformationForReplaceOperationsFromExternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
            if (string.IsNullOrWhiteSpace(fieldName) || information?.FieldsForReplace == null)
            {
                return fieldName;
            }
            if (!information.FieldsForReplace.ContainsKey(fieldName))
            {
                return fieldName;
            }

            return information.FieldsForReplace[fieldName];
        }

        /// <summary>
        /// Renames, in place, the Name of elements in fields from internal to external form. T
        /// needs a public Name property that can be compared with a string, or building the
        /// expression in Replace throws. When replaceParentId is false, the ParentId rule is
        /// skipped; in the current table only WHITEPOST has one, so elements named FolderId and
        /// ParentId become FolderName and ParentId.
        /// </summary>
        public static void ReplaceInternalValueOfFieldName<T>(EntityCode entityCode, IEnumerable<T> fields, bool replaceParentId = true)
        {
            // An unknown entity code, or an entry without a map, leaves the sequence unchanged.
            var information = InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
            if (information == null)
            {
                return;
            }
            if (information.FieldsForReplace == null)
            {
                return;
            }
            // Rules run one after another, each searching the whole sequence again. Since no
            // target is also a source here, an element renamed by one rule is not matched by a
            // later rule.
            foreach (var fieldForReplace in information.FieldsForReplace)
            {
                if (!replaceParentId && (fieldForReplace.Key == "ParentId"))
                {
                    continue;
                }
                Replace(fieldForReplace, fields);
            }
        }
        /// <summary>
        /// External-to-internal counterpart. It has no ParentId switch, so for WHITEPOST an element
        /// named ParentName is always turned back into ParentId.
        /// </summary>
        public static void ReplaceExternalValueOfFieldName<T>(EntityCode entityCode, IEnumerable<T> fields)
        {
            var information = InformationForReplaceOperationsFromExternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
            if (information == null)
            {
                return;
            }
            if (information.FieldsForReplace == null)
            {
                return;
            }
            foreach (var fieldForReplace in information.FieldsForReplace)
            {
                Replace(fieldForReplace, fields);
            }
        }

        /// <summary>
        /// Finds the first element whose Name equals the rule's key and sets that element's Name to
        /// the rule's value. Only the first match changes: of two elements named FolderId, the
        /// second keeps its name. A null fields throws from FirstOrDefault.
        /// </summary>
        private static void Replace<T>(KeyValuePair<string, string> fieldForReplace, IEnumerable<T> fields)
        {
            var parameter = Expression.Parameter(typeof(T), "x");
            var member = Expression.Property(parameter, "Name");
            var constant = Expression.Constant(fieldForReplace.Key);
            // Builds x => x.Name == key. Expression.Property throws an ArgumentException when T
            // has no property named Name.
            var equality = (Expression<Func<T, bool>>)Expression.Lambda(Expression.Equal(member, constant), parameter);

            // The lambda is compiled on each call, which means once per rule for every rename of a
            // sequence.
            var field = fields.FirstOrDefault(equality.Compile());
            if (field != null)
            {
                // The member expression built above already refers to T's Name property, so its
                // PropertyInfo is reused to write the new name.
                var prop = member.Member as System.Reflection.PropertyInfo;
                if (prop != null)
                {
                    prop.SetValue(field, fieldForReplace.Value, null);
                }
            }
        }
    }
}
