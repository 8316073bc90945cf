/*
 * Records a new test version after a test is saved, either for one test or for a list. A test with
 * no old copy always gets a version; otherwise the project's configured field codes are read from
 * validation records, and a version is added when any of those properties differs between old and
 * new. After the repository adds the version, the new number is read back and copied onto the
 * in-memory entity so the caller holds the current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post
{
    using Common = ZALNETIA.Common;

    public class AddNewTestVersion : IBizPostRule<Common.Domain.Test>, IBizPostBulkRule<Common.Domain.Test>
    {
        private readonly ITestRepository _testRepository;
        private readonly IGlobalSettingsProvider _settingsProvider;
        private readonly IValidationManager _validationManager;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Maps field codes that name a display field to the property actually compared, so a
        /// change of owner is seen through OwnerUserId rather than a name text.
        /// </summary>
        private static readonly Dictionary<string, string> _replaceFieldsDictionary = new Dictionary<string, string>
        {
            { "AssignedToName", "AssigneeUserId" },
            { "DefaultHostName", "HostId" },
            { "OwnerName", "OwnerUserId" }
        };

        public AddNewTestVersion(ITestRepository testRepository,
            IGlobalSettingsProvider settingsProvider,
            IValidationManager validationManager,
            IFieldsParamsFactory fieldsParamsFactory,
            ILorbevelRequestContext requestContext)
        {
            _testRepository = testRepository;
            _settingsProvider = settingsProvider;
            _validationManager = validationManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            _requestContext = requestContext;
        }

        #region IBizPostRule<Test>

        public void Process(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }
            var mustAddNewVersion = false;
            if (oldEntity == null)
            {
                mustAddNewVersion = true;
            }
            else
            {
                var fieldsCausingNewVersion = GetFieldsCausingNewVersion(newEntity.ProjectId);
                mustAddNewVersion = IsNewVersionNeeded(newEntity, oldEntity, fieldsCausingNewVersion);
            }
            if (mustAddNewVersion)
            {
                // The repository raises the version in storage; the test is reloaded so
                // newEntity.Version matches it.
                _testRepository.AddNewVersion(newEntity.Id, newEntity.UpdateUserId);

                var test = _testRepository.Get(newEntity.Id);
                newEntity.Version = test.Version;
            }
        }

        /// <summary>
        /// Returns true at the first configured field whose value, as a string, differs between the
        /// two entities; codes with no matching public instance property on the test type are
        /// skipped.
        /// </summary>
        private bool IsNewVersionNeeded(Common.Domain.Test newEntity, Common.Domain.Test oldEntity, IEnumerable<string> fieldsCausingNewVersion)
        {
            var type = newEntity.GetType();
            foreach (var fieldName in fieldsCausingNewVersion)
            {
                var name = fieldName;
                if (_replaceFieldsDictionary.ContainsKey(fieldName))
                {
                    //this is required for dynamically placed select boxes (milestone, host, assigned to)
                    name = _replaceFieldsDictionary[fieldName];   
                }

                // The property lookup ignores case, so a code written as projectid still finds
                // ProjectId; the dictionary lookup above does not ignore case.
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    continue;
                }

                var newValueAsString = property.GetValue(newEntity)?.ToString();
                // A null new value never triggers a version, so clearing a field alone adds none;
                // a non-null new value against a null old value does, since null differs from any
                // string.
                if (newValueAsString == null)
                {
                    continue;
                }

                // Values compare by ToString, e.g. OwnerUserId 5 against 7 gives "5" versus "7"
                // and returns true.
                if (newValueAsString != property.GetValue(oldEntity)?.ToString())
                {
                    return true;
                }
            }

            return false;
        }

        private IEnumerable<string> GetFieldsCausingNewVersion(int projectId)
        {
            var appCode = _settingsProvider.AppCode;
            // Only the Code field is selected, from validation records whose type is
            // TestFieldsNewVersion for this project and the current application code.
            return _validationManager.GetCollection(x => x.ProjectId == projectId && x.ValidationType == "TestFieldsNewVersion"
                && x.AppCode == appCode,
                    null, null, _fieldsParamsFactory.CreateFieldsParams<Common.Domain.Validation>(x => x.Code)
                ).Select(x => x.Code);
        }

        public void Process(List<Common.Domain.Test> newEntities, List<Common.Domain.Test> oldEntities)
        {
            // A bulk delete adds no versions.
            if (_requestContext.BulkAction == BulkAction.Delete)
            {
                return;
            }

            if (newEntities == null)
            {
                return;
            }

            IEnumerable<string> fieldsCausingNewVersion = null;

            var testIdsWithNewVersion = new List<int>();
            for (int i = 0; i < newEntities.Count; i++)
            {
                var newEntity = newEntities[i];
                // When oldEntities is given, it must line up index by index with newEntities and
                // be at least as long; a null list or a null entry counts as a new test.
                var oldEntity = oldEntities?[i];

                var mustAddNewVersion = false;
                if (oldEntity == null)
                {
                    mustAddNewVersion = true;
                }
                else
                {
                    // The field codes are fetched once, from the project of the first test that
                    // has an old copy, and reused for every later test in the list.
                    if (fieldsCausingNewVersion == null)
                    {
                        fieldsCausingNewVersion = GetFieldsCausingNewVersion(newEntity.ProjectId);
                    }
                    mustAddNewVersion = IsNewVersionNeeded(newEntity, oldEntity, fieldsCausingNewVersion);
                }

                if (mustAddNewVersion)
                {
                    // Versions are added one test at a time; the new numbers are then read back in
                    // a single query below.
                    _testRepository.AddNewVersion(newEntity.Id, newEntity.UpdateUserId);
                    testIdsWithNewVersion.Add(newEntity.Id);
                }
            }

            if (testIdsWithNewVersion.Any())
            {
                //we are using the same limitatiion of the result set as at the time of retrieval
                //so just setting different version number will be enough
                //two results sets are synchronized by Id
                foreach (var test in _testRepository.GetCollection(x => testIdsWithNewVersion.Contains(x.Id),
                    selectFields: _fieldsParamsFactory.CreateFieldsParams<Common.Domain.Test>(x => x.Id, x => x.Version)))
                {
                    newEntities.First(x => x.Id == test.Id).Version = test.Version;
                }
            }
        }

        #endregion
    }
}
