/*
 * Exposes List entities by decorating the injected base manager for List, supplying a null Filter
 * expression and adding no members of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ListManager : ManagerDecoratorBase<List, int>, IListManager
    {
        public ListManager(IManagerContract<List, int> baseManager)   : base(baseManager)
        {

        }

        protected override Expression<Func<List, bool>> Filter => null;
    }
}
