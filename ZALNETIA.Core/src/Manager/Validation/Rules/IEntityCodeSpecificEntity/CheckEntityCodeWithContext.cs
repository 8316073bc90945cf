/*
 * Rejects a new or updated entity whose stored entity code does not match the entity code of the
 * current request, comparing both sides after lowercasing them. Deletes, where the new version is
 * null, are skipped.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IEntityCodeSpecificEntity
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;

    using EntityCode = ZALNETIA.Common.Constants.EntityCode;

    public class CheckEntityCodeWithContext<T> : ValidationsBase<T>
        where T : IEntity, IEntityCodeSpecificEntity
    {
        private readonly Common.Contracts.ILorbevelRequestContext _context;

        public CheckEntityCodeWithContext(Common.Contracts.ILorbevelRequestContext context)
        {
            _context = context;
        }

        public override void Check(T newEntity, T oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (_context.EntityCode != EntityCode.PropertyList)
            {
                if (newEntity.EntityCode.ToLower() != _context.EntityCode.ToString().ToLower())
                {
                    throw new Exception($"The entity code '{newEntity.EntityCode}' of the entity '{newEntity.GetType().Name}' is not equal to the context's entity code '{_context.EntityCode}'.");
                }
            }
            else
            {
                // Property lists are matched against a per-list code instead of the context code.
                // With a ListTypeCode of Priority the expected value is Lists-Priority, and an
                // entity code of lists-priority passes because both sides are lowercased.
                var listTypeCode = "Lists-" + _context.ListTypeCode;
                if (newEntity.EntityCode.ToLower() != listTypeCode.ToLower())
                {
                    throw new Exception($"The entity code '{newEntity.EntityCode}' of the entity '{newEntity.GetType().Name}' is not equal to the context's entity code '{listTypeCode}'.");
                }
            }
        }
    }
}
