/*
 * Decorates the base manager of CrView entities keyed by int, adding lookup by token and the
 * loading, replacing and deleting of a view's items through a separate item repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class CrViewManager : ManagerDecoratorBase<CrView, int>, ICrViewManager, ICrViewManagerFA
    {
        private readonly ICrViewItemRepository _crViewItemRepository;

        public CrViewManager(IManagerContract<CrView, int> baseManager, ICrViewItemRepository crViewItemRepository) : base(baseManager)
        {
            _crViewItemRepository = crViewItemRepository;
        }

        protected override Expression<Func<CrView, bool>> Filter => null;

        public void GetViewItems(CrView crView)
        {
            int searchId = crView.Id;
            // Overwrites CrViewItems in place with every item whose CrViewId matches; nothing is
            // returned.
            crView.CrViewItems = _crViewItemRepository.GetCollection(item => item.CrViewId == searchId).ToList();
        }

        public CrView GetByToken(string token)
        {
            // Gives the first match, or null when no view has that token.
            return GetCollection(crv => crv.Token == token).FirstOrDefault();
        }

        public void SaveViewItems(int reportId, IEnumerable<CrViewItem> viewItems)
        {
            // Saving replaces the items: existing items for the id are removed first, so an empty
            // viewItems leaves the view with no items.
            _crViewItemRepository.Remove(x => x.CrViewId == reportId);
            
            if (viewItems.Any())
            {
                _crViewItemRepository.Add(viewItems);
            }
        }

        public void DeleteViewItems(int reportId)
        {
            _crViewItemRepository.Remove(x => x.CrViewId == reportId);
        }
    }
}
