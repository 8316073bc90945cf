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
        /// Filled lazily on first access. The ??= is not locked, so two threads starting at once
        /// may each build a dictionary, and the last one assigned wins. Both hold the same content.
        /// </summary>
        private static Dictionary<EntityCode, Type> _entityManagersDictionary;

        /// <summary>
        /// Contains a relation between EntityCode and generic ManagerContract&lt;Entity,Id&gt; type.
        /// </summary>
        private static Dictionary<EntityCode, Type> EntityManagersDictionary =>
            _entityManagersDictionary ??= new Dictionary<EntityCode, Type>
            {
                {EntityCode.EcBug, typeof(IManagerContract<Defect, int>)},
                {EntityCode.EcProject, typeof(IManagerContract<Project, int>)},
                {EntityCode.EcCustom, typeof(IManagerContract<CustomField, int>)},
                {EntityCode.EcTest, typeof(IManagerContract<Test, int>)},
                {EntityCode.EcTestConfig, typeof(IManagerContract<TestConfiguration, int>)},
                {EntityCode.EcTestRun, typeof(IManagerContract<TestRun, int>)},
                {EntityCode.EcTestStep, typeof(IManagerContract<TestStep, int>)},
                {EntityCode.EcTestSet, typeof(IManagerContract<TestSet, int>)},
                {EntityCode.EcTestSetItem, typeof(IManagerContract<TestSetItem, int>)},
                {EntityCode.EcResult, typeof(IManagerContract<TestRunResult, int>)},
                {EntityCode.EcRelease, typeof(IManagerContract<Release, int>)},
                {EntityCode.EcHost, typeof(IManagerContract<TestHost, int>)},
                {EntityCode.EcRunItem, typeof(IManagerContract<TestRunItem, int>)},
                {EntityCode.EcFileAttachment, typeof(IManagerContract<FileAttachment, int>)},
                {EntityCode.EcAutomation, typeof(IManagerContract<Automation, int>)},
                {EntityCode.EcRequirement, typeof(IManagerContract<Requirement, int>)},
                {EntityCode.EcNote, typeof(IManagerContract<Note, int>)},
                {EntityCode.EcTask, typeof(IManagerContract<ProjectTask, int>)},
                {EntityCode.EcDept, typeof(IManagerContract<Dept, int>)},
                {EntityCode.EcIntegration, typeof(IManagerContract<Integration, Guid>)},
                {EntityCode.EcConnect, typeof(IManagerContract<Connect, Guid>)},
                {EntityCode.EcMappingItem, typeof(IManagerContract<MappingItem, Guid>)},
                {EntityCode.EcFieldLookupItem, typeof(IManagerContract<FieldLookupItem, Guid>)},
                {EntityCode.EcLinkedItem, typeof(IManagerContract<LinkedItem, int>)},
                {EntityCode.EcFilters, typeof(IManagerContract<Filter, int>)},
                {EntityCode.EcFolder, typeof(IManagerContract<Folder, int>)},
                {EntityCode.EcMile, typeof(IManagerContract<ProjectPlan, int>)},
                {EntityCode.EcTestSchedule, typeof(IManagerContract<TestSchedule, int>)},
                {EntityCode.EcContact, typeof(IManagerContract<Contact, int>)},
                {EntityCode.EcExploratoryTest, typeof(IManagerContract<ExploratoryTest, int>)},
                {EntityCode.EcSteps, typeof(IManagerContract<ExploratoryTestStep, int>)},
                {EntityCode.EcLists, typeof(IManagerContract<List, int>)},
                {EntityCode.EcListManager, typeof(IManagerContract<ListManagerEntity, int>)},
                {EntityCode.EcPerson, typeof(IManagerContract<Person, int>)},
            };

        /// <summary>
        /// Gets the type of ManagerContract by entityCode:
        /// <see cref="EntityManagersDictionary"/>
        /// </summary>
        /// <param name="entityCode">The entity code.</param>
        /// <returns>Type of ManagerContract (generic).</returns>
        public static Type ManagerTypeByEntityCode(EntityCode entityCode)
        {
            // Codes that have no entry give null instead of throwing, so callers must check the
            // result. The map is keyed by enum value, and each code may appear only once in the
            // initializer, otherwise Add throws on first access. Id types differ by entity: most
            // use int, but the integration, connect, mapping item and field lookup item entries
            // use Guid. Code that closes the returned generic type over int will not match those
            // entries. A new entity code needs an entry here, or this method returns null for it.
            if (!EntityManagersDictionary.ContainsKey(entityCode))
                return null;

            // Makes a second lookup after ContainsKey. TryGetValue would do the same in one
            // lookup.
            return EntityManagersDictionary[entityCode];
        }
    }
}
