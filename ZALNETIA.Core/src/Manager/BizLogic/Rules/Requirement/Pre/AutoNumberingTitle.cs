/*
 * Replaces a "-XXXX" placeholder in a requirement title with the next four-digit number for that
 * title prefix within the project. Each prefix, meaning the text before the placeholder, is looked
 * up first in a per-call dictionary and otherwise in the repository, which supplies an existing
 * title of the form prefix-dddd. The dictionary is reset at the start of each Process call, so
 * within one bulk call requirements that share a prefix get consecutive numbers without further
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Pre
{
    using Common = ZALNETIA.Common;

    public class AutoNumberingTitle :
        IBizPreRule<Common.Domain.Requirement>,
        IBizPreBulkRule<Common.Domain.Requirement>
    {
        private readonly IRequirementRepository _requirementRepository;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        /// <summary>
        /// Maps a lowercased prefix to the last number handed out during the current Process call.
        /// </summary>
        private Dictionary<string, int> _lastNumberByTitleStart;

        public AutoNumberingTitle(IRequirementRepository requirementRepository,
            ISortingParamsFactory sortingParamsFactory, IFieldsParamsFactory fieldsParamsFactory)
        {
            _requirementRepository = requirementRepository;
            _sortingParamsFactory = sortingParamsFactory;
            _fieldsParamsFactory = fieldsParamsFactory;
        }

        public Common.Domain.Requirement Process(Common.Domain.Requirement newEntity,
            Common.Domain.Requirement oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            _lastNumberByTitleStart = new Dictionary<string, int>();

            ProcessEntity(newEntity, oldEntity);

            return newEntity;
        }

        public List<Common.Domain.Requirement> Process(List<Common.Domain.Requirement> newEntities,
            List<Common.Domain.Requirement> oldEntities)
        {
            if (newEntities == null)
            {
                return null;
            }

            _lastNumberByTitleStart = new Dictionary<string, int>();

            for (int i = 0; i < newEntities.Count; i++)
            {
                // When oldEntities is given, it must line up with newEntities index for index.
                ProcessEntity(newEntities[i], oldEntities?[i]);
            }

            return newEntities;
        }

        private void ProcessEntity(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            // Auto-insert record number if specified
            var noNumberStart = newEntity.Title.IndexOf("-XXXX", StringComparison.InvariantCultureIgnoreCase);

            // The prefix must be 1 to 11 characters long. A title that starts with the
            // placeholder, or whose prefix is longer, is left unchanged.
            if (noNumberStart > 11 || noNumberStart <= 0)
            {
                return;
            }

            var titleStart = newEntity.Title.Substring(0, noNumberStart).ToLower();

            var lastNumber = 0;
            // On a cache miss lastNumber is 0, so a prefix with no numbered titles in the project
            // starts at 0001.
            if (!_lastNumberByTitleStart.TryGetValue(titleStart, out lastNumber))
            {
                var pagingParams = new PagingParams { Limit = 1, Offset = 0 };
                var sortingParams = _sortingParamsFactory.CreateSortingParams<Common.Domain.Requirement>(x => x.Title, false);
                var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<Common.Domain.Requirement>(r => r.Title);
                var projId = newEntity.ProjectId;
                var len = titleStart.Length;
                var digits = new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

                // On update, the requirement's own row is excluded from the search. New
                // requirements use id 0.
                var id = oldEntity?.Id ?? 0;
                // Matches titles in the same project that begin with the prefix followed by a dash
                // and four digits. It takes the first row of a one-row page sorted on Title,
                // fetching only Title.
                var lastTitle = _requirementRepository.GetCollection(r => 
                    r.ProjectId == projId && r.Id != id &&
                    r.Title.StartsWith(titleStart) &&
                    r.Title.Substring(len, 1) == "-" &&
                    digits.Contains(r.Title.Substring(len + 1, 1)) &&
                    digits.Contains(r.Title.Substring(len + 2, 1)) &&
                    digits.Contains(r.Title.Substring(len + 3, 1)) &&
                    digits.Contains(r.Title.Substring(len + 4, 1)),
                    pagingParams, sortingParams, fieldsParams)?.FirstOrDefault()?.Title;
                if (!string.IsNullOrEmpty(lastTitle))
                {
                    // For "REQ-0041 Login" with prefix "req", noNumberStart is 3 and Substring(4,
                    // 4) gives "0041". A non-numeric result stops numbering for this entity.
                    if (int.TryParse(lastTitle.Substring(noNumberStart + 1, 4), out lastNumber) == false)
                    {
                        // Auto-insert title number is no longer possible
                        return;
                    }
                }
            }

            lastNumber++;
            // Four digits allow numbers up to 9999; beyond that the title keeps its placeholder.
            if (lastNumber >= 10000)
            {
                // Auto-insert title number is no longer possible
                return;
            }
            // Every "-XXXX" in the title is replaced, regardless of case. The number 42 formats as
            // "-0042", so "REQ-XXXX Login" becomes "REQ-0042 Login".
            newEntity.Title = Regex.Replace(newEntity.Title, "-XXXX", lastNumber.ToString("-0000"), RegexOptions.IgnoreCase);
            if (_lastNumberByTitleStart.ContainsKey(titleStart))
            {
                _lastNumberByTitleStart[titleStart] = lastNumber;
            }
            else
            {
                _lastNumberByTitleStart.Add(titleStart, lastNumber);
            }
        }
    }
}
