/*
 * Decorates the base ListManagerEntity manager with lookups keyed by list type code. Captions and
 * enabled behaviors come from the quick-form row whose ListTypeCode and FormName both equal that
 * code. Get resolves a single entity for the application code taken from global settings and
 * throws when none matches. View titles are passed straight through from their repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class ListManagerEntityManager : ManagerDecoratorBase<ListManagerEntity, int>, IListManagerEntityManager
    {
        private readonly IViewTitleForListsRepository _viewTitleForListsRepository;

        private readonly IQuickFormRepository _quickFormRepository;

        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public ListManagerEntityManager(IManagerContract<ListManagerEntity, int> baseManager,
            IViewTitleForListsRepository viewTitleForListsRepository, IQuickFormRepository quickFormRepository,
            IGlobalSettingsProvider globalSettingsProvider) : base(baseManager)
        {
            _viewTitleForListsRepository = viewTitleForListsRepository;
            _quickFormRepository = quickFormRepository;
            _globalSettingsProvider = globalSettingsProvider;
        }
        protected override Expression<Func<ListManagerEntity, bool>> Filter => null;

        public List<ViewTitleForList> GetTitleForListCollection(Expression<Func<ViewTitleForList, bool>> query = null)
        {
            return _viewTitleForListsRepository.GetCollection(query).ToList();
        }

        public string GetListCaption(string listTypeCode)
        {
            // The caption falls back to the list type code itself when no quick-form row exists or
            // its caption is null, so "ABC" with no row returns "ABC".
            var caption = _quickFormRepository.GetCollection(q => q.ListTypeCode == listTypeCode && q.FormName == listTypeCode).FirstOrDefault()?.FormCaption ?? listTypeCode;
            return caption;            
        }

        public string GetListCaptionQuickEdit(string listTypeCode)
        {
            // Same lookup and fallback as GetListCaption, but reading the quick-edit caption.
            var caption = _quickFormRepository.GetCollection(q => q.ListTypeCode == listTypeCode && q.FormName == listTypeCode).FirstOrDefault()?.FormCaptionQuickEdit ?? listTypeCode;
            return caption;
        }

        public List<EntityBehavior> GetEnabledBehaviors(string listTypeCode)
        {
            // A blank code returns an empty list without touching the repository.
            if (string.IsNullOrWhiteSpace(listTypeCode))
            {
                return new List<EntityBehavior>();
            }

            var quickFormRecord = _quickFormRepository.GetCollection(
                q => q.ListTypeCode == listTypeCode && q.FormName == listTypeCode).FirstOrDefault();

            if (string.IsNullOrWhiteSpace(quickFormRecord?.Behaviors))
            {
                return new List<EntityBehavior>();
            }

            // Parsed behaviors are key/value pairs; only keys whose value is true are returned.
            return EntityBehaviorHelper.ParseBehaviors(quickFormRecord.Behaviors)
                .Where(x => x.Value)
                .Select(x => x.Key)
                .ToList();
        }

        public ListManagerEntity Get(string listTypeCode)
        {
            // The lookup is scoped to the current application code, so the same list type code
            // under another app is not found.
            var appCode = _globalSettingsProvider.AppCode;

            var result = GetCollection(x => x.ListTypeCode == listTypeCode && x.AppCode == appCode).FirstOrDefault();
            if (result != null)
            {
                return result;
            }

            // A missing entity is reported as an exception naming the entity and the requested
            // code, never as null.
            throw new Exception(
                $"The entity {EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.List)} with the ID {listTypeCode} was not found.");
        }
    }
}
