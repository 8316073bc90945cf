/*
 * Maps domain entity types to their EntityCode values and back, using one lazily built lookup
 * table. The forward lookups go from a type or an instance to a code, and fall back to
 * EntityCode.Unknown when the type is not mapped. The reverse lookups go from a code or a code
 * name to a type, and fall back to typeof(Default). A helper clears the custom field values of
 * entities that carry them.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using ZALNETIA.Common.Constants;
using ServiceStack.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Extension
{
    public static class EntityExtension
    {
        /// <summary>
        /// Backing field for the lookup table; it stays null until EntitycodesDictionary is first
        /// read.
        /// </summary>
        static Dictionary<Type, EntityCode> _entitycodesDictionary;

        /// <summary>
        /// Builds the table on first access and reuses it afterwards; several types share one code
        /// (Defect and DefectAdHoc both map to Bugs), so the table cannot be inverted one-to-one.
        /// </summary>
        static Dictionary<Type, EntityCode> EntitycodesDictionary => _entitycodesDictionary ?? (_entitycodesDictionary = new Dictionary<Type, EntityCode>
        {
            {typeof(Defect), EntityCode.Bugs},
            {typeof(DefectAdHoc), EntityCode.Bugs},
            {typeof(Project), EntityCode.Projects},      			
            {typeof(CustomField), EntityCode.CustomFields},
            {typeof(Test), EntityCode.Tests},
            {typeof(TestAdHoc), EntityCode.Tests},
            {typeof(TestConfiguration), EntityCode.TestConfigurations},
            {typeof(TestRun), EntityCode.TestRuns},
            {typeof(TestStep), EntityCode.TestSteps},
            {typeof(TestSet), EntityCode.TestSets},
            {typeof(TestSetItem), EntityCode.TestSetItems},
            {typeof(TestRunResult), EntityCode.TestRunResults},
            {typeof(Release), EntityCode.Releases},
            {typeof(ViewRelease), EntityCode.Releases},
            {typeof(TestHost), EntityCode.TestHosts},
            {typeof(TestRunItem), EntityCode.TestRunItems},
            {typeof(FileAttachment), EntityCode.Attachments},
            {typeof(Automation), EntityCode.TestAutomations},
            {typeof(Requirement), EntityCode.FunctionalSpecs},
      			{typeof(RequirementAdHoc), EntityCode.FunctionalSpecs},
            {typeof(Note), EntityCode.Notes},
            {typeof(AgileTaskAdHoc), EntityCode.ProjectTasks},
            {typeof(Dept), EntityCode.Depts},
            {typeof(ExternalInstance), EntityCode.ConnectorInstance},
            {typeof(LinkedItem), EntityCode.Traceability},
            
            {typeof(Filter), EntityCode.Filters},
            {typeof(Folder), EntityCode.Folders},
            {typeof(TestVersion), EntityCode.TestVersioning},
            {typeof(TestSchedule), EntityCode.TestSchedules},
            {typeof(ProjectTask), EntityCode.ProjectTasks},
            {typeof(Contact), EntityCode.Contacts}			
		});

        /// <summary>
        /// Matches the exact generic type only; a subclass of a mapped type is not in the table and
        /// yields Unknown.
        /// </summary>
        public static EntityCode GetEntityCode<TEntity>() where TEntity:IEntity
        {
            EntityCode code;
            return !EntitycodesDictionary.TryGetValue(typeof(TEntity), out code) ? EntityCode.Unknown : code;
        }

        /// <summary>
        /// Uses the runtime type, so an instance typed as IEntity still resolves to its concrete
        /// mapping.
        /// </summary>
        public static EntityCode GetEntityCode(this IEntity entity)
        {
            EntityCode code;
            return !EntitycodesDictionary.TryGetValue(entity.GetType(), out code) ? EntityCode.Unknown : code;
        }

        public static string GetEntityName<TEntity>()
        {
            var code = EntityCode.Unknown;
            EntitycodesDictionary.TryGetValue(typeof (TEntity), out code);
            return code.ToString();
        }

        public static Type GetEntityType(EntityCode entityCode)
        {
            if (entityCode == EntityCode.Unknown)
                return typeof (Default);

            // Checking for any match first keeps First below from throwing when no type maps to
            // the code.
            if (EntitycodesDictionary.All(kvp => kvp.Value != entityCode))
                return typeof (Default);

            // For a shared code such as Tests, only the first matching entry found while
            // enumerating is returned, either Test or TestAdHoc.
            return EntitycodesDictionary.First(kvp => kvp.Value == entityCode).Key;
        }

        public static Type GetEntityType(string entityCodeName)
        {
            EntityCode entityCode;
            // For example, "Tests" parses to EntityCode.Tests and resolves through the code
            // overload; a name that is not in the enum skips straight to Default.
            if (Enum.TryParse(entityCodeName, out entityCode))
                return GetEntityType(entityCode);
            
         
            return typeof(Default);
        }

        /// <summary>
        /// Sets every slot of the CustomValues array to null in place and keeps its length;
        /// entities without ICustomSpecificDomainEntity, or with a null array, are left unchanged.
        /// </summary>
        public static void ResetAllCustomFields(this IEntity entity)
        {
            var customFields = (entity as ICustomSpecificDomainEntity)?.CustomValues;
            if (customFields != null)
            {
                for (var i = 0; i < customFields.Length; i++)
                {
                    customFields[i] = null;
                }
            }
        }
    }
}
