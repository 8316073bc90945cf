/*
 * Maps an EntityCode to the closed generic IManagerContract interface type for that entity, so
 * code holding only an entity code can find which manager type to resolve. The table is built on
 * first access through a lazily assigned static field and reused after that.
 * ManagerTypeByEntityCode looks a code up and returns null for any code not in the table instead
 * of throwing. The returned value is the interface type, not an implementation, so resolving an
 * actual manager from it is left to the caller.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager.Utils
{
    /// <summary>
    /// Helper class for ManagerContract.
    /// </summary>
    public static class ManagerContractHelper
    {
        /// <summary>
        /// Backing field for the lazy table; it stays null until EntityManagersDictionary is first
        /// read. The collection initializer calls Add for each entry, so listing the same
        /// EntityCode twice would make that first read throw ArgumentException.
        /// </summary>
        private static Dictionary<EntityCode, Type> _entityManagersDictionary;

        /// <summary>
        /// Contains a relation between EntityCode and generic ManagerContract&lt;Entity,Id&gt; type.
        /// </summary>
        private static Dictionary<EntityCode, Type> EntityManagersDictionary =>
            _entityManagersDictionary ??= new Dictionary<EntityCode, Type>
            {
                {EntityCode.Bugs, typeof(IManagerContract<Defect, int>)},
                {EntityCode.Projects, typeof(IManagerContract<Project, int>)},
                {EntityCode.CustomFields, typeof(IManagerContract<CustomField, int>)},
                {EntityCode.Tests, typeof(IManagerContract<Test, int>)},
                {EntityCode.TestConfigurations, typeof(IManagerContract<TestConfiguration, int>)},
                {EntityCode.TestRuns, typeof(IManagerContract<TestRun, int>)},
                {EntityCode.TestSteps, typeof(IManagerContract<TestStep, int>)},
                {EntityCode.TestSets, typeof(IManagerContract<TestSet, int>)},
                {EntityCode.TestSetItems, typeof(IManagerContract<TestSetItem, int>)},
                {EntityCode.TestRunResults, typeof(IManagerContract<TestRunResult, int>)},
                {EntityCode.Releases, typeof(IManagerContract<Release, int>)},
                {EntityCode.TestHosts, typeof(IManagerContract<TestHost, int>)},
                {EntityCode.TestRunItems, typeof(IManagerContract<TestRunItem, int>)},
                {EntityCode.Attachments, typeof(IManagerContract<FileAttachment, int>)},
                {EntityCode.TestAutomations, typeof(IManagerContract<Automation, int>)},
                {EntityCode.FunctionalSpecs, typeof(IManagerContract<Requirement, int>)},
                {EntityCode.Notes, typeof(IManagerContract<Note, int>)},
                {EntityCode.ProjectTasks, typeof(IManagerContract<ProjectTask, int>)},
                {EntityCode.Depts, typeof(IManagerContract<Dept, int>)},
                {EntityCode.Integrations, typeof(IManagerContract<Integration, Guid>)},
                {EntityCode.ConnectorConnection, typeof(IManagerContract<Connect, Guid>)},
                {EntityCode.ConnectorMappingItem, typeof(IManagerContract<MappingItem, Guid>)},
                {EntityCode.ConnectorFieldLookupItem, typeof(IManagerContract<FieldLookupItem, Guid>)},
                {EntityCode.Traceability, typeof(IManagerContract<LinkedItem, int>)},
                {EntityCode.Filters, typeof(IManagerContract<Filter, int>)},
                {EntityCode.Folders, typeof(IManagerContract<Folder, int>)},
                {EntityCode.ProjectPlans, typeof(IManagerContract<ProjectPlan, int>)},
                {EntityCode.TestSchedules, typeof(IManagerContract<TestSchedule, int>)},
                {EntityCode.Contacts, typeof(IManagerContract<Contact, int>)},
                {EntityCode.ExploratoryTests, typeof(IManagerContract<ExploratoryTest, int>)},
                {EntityCode.ExploratoryTestSteps, typeof(IManagerContract<ExploratoryTestStep, int>)},
                {EntityCode.Lists, typeof(IManagerContract<List, int>)},
                {EntityCode.ListManager, typeof(IManagerContract<ListManagerEntity, int>)},
                {EntityCode.Persons, typeof(IManagerContract<Person, int>)},
            };

        /// <summary>
        /// Gets the type of ManagerContract by entityCode:
        /// <see cref="EntityManagersDictionary"/>
        /// </summary>
        /// <param name="entityCode">The entity code.</param>
        /// <returns>Type of ManagerContract (generic).</returns>
        public static Type ManagerTypeByEntityCode(EntityCode entityCode)
        {
            // Example: EntityCode.Bugs is present and yields typeof(IManagerContract<Defect,
            // int>), while any EntityCode member not listed in the table returns null, so callers
            // must check for null before using the type.
            if (!EntityManagersDictionary.ContainsKey(entityCode))
                return null;

            // Four entries (Integrations, ConnectorConnection, ConnectorMappingItem and
            // ConnectorFieldLookupItem) map to Guid-keyed contracts and the other thirty use int
            // ids, so code that invokes the resolved manager must not assume an int id type.
            return EntityManagersDictionary[entityCode];
        }
    }
}
