/*
 * Declares the metadata operations layered on the generic manager contract for Metadata. Lookups
 * return Metadata sequences scoped by entity code, project, department, user, list manager id or
 * list type code. Each per-user or linked-items getter has a matching save method that takes a
 * Metadata sequence plus a similar scope. Most per-user getters take an includeSpecialFields flag
 * that defaults to true.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IMetadataManager : IManagerContract<Metadata, int>
    {
        /// <summary>
        /// Returns an untyped List&lt;object&gt;, so callers must cast each element to the type the
        /// field holds.
        /// </summary>
        List<object> GetDropDownValues(Metadata metadata, int projId, int deptId);
        IEnumerable<Metadata> GetProjectFieldsWithAllowedValues(EntityCode entityCode, int projId);
        /// <summary>
        /// includeSpecialFields defaults to true, so leaving it out behaves the same as passing
        /// true.
        /// </summary>
        IEnumerable<Metadata> GetUserSavedFields(EntityCode entityCode, int userId, int projId, int deptId, 
                                                 bool includeSpecialFields = true);
        /// <summary>
        /// Takes both listManagerId and listTypeCode, while SaveListUserFields takes listTypeCode
        /// only.
        /// </summary>
        IEnumerable<Metadata> GetUserSavedFieldsForLists(int listManagerId, string listTypeCode, int userId, 
                                                 int projId, int deptId, bool includeSpecialFields = true);
        /// <summary>
        /// The Projects and Persons forms are scoped by user and department and take no project id.
        /// </summary>
        IEnumerable<Metadata> GetUserSavedFieldsForProjects(int userId, int deptId, bool includeSpecialFields = true);
        IEnumerable<Metadata> GetUserSavedFieldsForPersons(int userId, int deptId, bool includeSpecialFields = true);
        /// <summary>
        /// The save counterpart of GetUserSavedFields: it takes the same scope but has no
        /// includeSpecialFields flag.
        /// </summary>
        void SaveUserFields(IEnumerable<Metadata> fields, EntityCode entityCode, int userId, int projId, int deptId);
        void SaveListUserFields(IEnumerable<Metadata> fields, string listTypeCode, int userId, int projId, int deptId);
        void SaveUserFieldsForProjects(IEnumerable<Metadata> fields, int userId, int deptId);
        void SaveUserFieldsForPersons(IEnumerable<Metadata> fields, int userId, int deptId);
        IEnumerable<Metadata> GetProjectFields(EntityCode entityCode, int projId);
        /// <summary>
        /// These overloads differ only in the type of the second argument, so an int picks this one
        /// and a string picks the next.
        /// </summary>
        IEnumerable<Metadata> GetProjectFieldsForList(int projId, int listManagerId);
        IEnumerable<Metadata> GetProjectFieldsForList(int projId, string listTypeCode);
        IEnumerable<Metadata> GetFieldsForProjects();
        IEnumerable<Metadata> GetFieldsForPersons();
        IEnumerable<Metadata> GetAdHocEntityProjectFields(EntityCode entityCode, int projId);
        IEnumerable<Metadata> GetTraceabilityFields(EntityCode entityCode);
        IEnumerable<Metadata> GetSpecialFields(EntityCode entityCode);
        IEnumerable<Metadata> GetCustomProjectFields(EntityCode entityCode, int projId);
        List<Metadata> GetTestCoverageFields(EntityCode entityCode);
        void SaveTestSetTestsTabFields(IEnumerable<Metadata> fields, int userId, int projId);
        IEnumerable<Metadata> GetTestSetTestsTabFields(int userId, int projId);
        void SaveTestSetTestsTabSidebarFields(IEnumerable<Metadata> fields, int userId, int projId);
        IEnumerable<Metadata> GetTestSetTestsTabSidebarFields(int userId, int projId);
        /// <summary>
        /// The sidebar flag picks between two field sets that otherwise share the same scope.
        /// </summary>
        void SaveLinkedItemsFields(IEnumerable<Metadata> fields, EntityCode linkedEntityCode, bool sidebar, int userId,
                                   int projId);
        IEnumerable<Metadata> GetLinkedItemsFields(EntityCode linkedEntityCode, bool sidebar, int userId,
                                                    int projId);
        void SaveLinkedItemsFieldsForList(IEnumerable<Metadata> fields, string listTypeCode, bool sidebar, int userId,
                                   int projId);
        /// <summary>
        /// Unlike SaveLinkedItemsFieldsForList, this also takes listManagerId, placed after
        /// listTypeCode.
        /// </summary>
        IEnumerable<Metadata> GetLinkedItemsFieldsForList(string listTypeCode, int listManagerId, bool sidebar,
                                                          int userId, int projId);
        /// <summary>
        /// Takes the full field sequence as input through allFields.
        /// </summary>
        IEnumerable<Metadata> GetDefaultFields(EntityCode entityCode, int userId, int projId, IEnumerable<Metadata> allFields,
                                               bool includeSpecialFields = true);
        /// <summary>
        /// Takes the entity code as a string, not the EntityCode type used elsewhere.
        /// </summary>
        IEnumerable<Metadata> CreateProjectGrids(string entityCode, int projId);
        /// <summary>
        /// Returns a single Metadata for a project and list type; the project parameter is named
        /// projectId here.
        /// </summary>
        Metadata GetListAssignToField(int projectId, string listTypeCode);
        Metadata GetListOwnerField(int projectId, string listTypeCode);
    }
}
