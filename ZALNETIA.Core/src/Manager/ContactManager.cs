/*
 * Decorates a base manager of Contact entities keyed by int, adding no members beyond its unset
 * Filter property.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ContactManager : ManagerDecoratorBase<Contact, int>, IContactManager
    {
        public ContactManager(IManagerContract<Contact, int> baseManager): base(baseManager) { }
        
        protected override Expression<Func<Contact, bool>> Filter { get; }
    }
}
