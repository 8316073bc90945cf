/*
 * Adds one operation to the base manager for title lists: SpAddTitleForList, which hands the
 * entity directly to the repository method of the same name.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager
{
    public class TitleForListManager : ManagerDecoratorBase<TitleForList, int>, ITitleForListManager
    {
        private readonly ITitleForListRepository _titleForListRepository;

        public TitleForListManager(IManagerContract<TitleForList, int> baseManager, ITitleForListRepository titleForListRepository) : base(baseManager)
        {
            _titleForListRepository = titleForListRepository;
        }
        protected override Expression<Func<TitleForList, bool>> Filter => null;

        /// <summary>
        /// Calls the repository directly, so the base manager's own add path is not used for this
        /// entity.
        /// </summary>
        public void SpAddTitleForList(TitleForList titleForList)
        {
            _titleForListRepository.SpAddTitleForList(titleForList);
        }
    }
}
