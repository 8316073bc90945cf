/*
 * ListManagerEntity manager keyed by int, adding reads by list type code for captions, enabled
 * behaviors and the entity itself, plus ViewTitleForList records filtered by an optional
 * expression.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IListManagerEntityManager : IManagerContract<ListManagerEntity, int>
    {
        List<ViewTitleForList> GetTitleForListCollection(Expression<System.Func<ViewTitleForList, bool>> query = null);
        string GetListCaption(string listTypeCode);
        string GetListCaptionQuickEdit(string listTypeCode);
        List<EntityBehavior> GetEnabledBehaviors(string listTypeCode);
        ListManagerEntity Get(string listTypeCode);
    }
}
