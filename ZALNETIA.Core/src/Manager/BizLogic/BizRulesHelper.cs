/*
 * Checks that an entity belongs to the entity type named in the request context. When it does not,
 * a plain Exception is thrown with both codes in the message.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Manager.BizLogic
{
    public class BizRulesHelper
    {
        /// <summary>
        /// Compares string codes case-insensitively under the current culture. List entities carry
        /// a code qualified by list type, so for Lists the expected value is "Lists-" plus the
        /// context's ListTypeCode. For example, an entity code "lists-x" matches a ListTypeCode of
        /// "X", and a null ListTypeCode expects just "Lists-".
        /// </summary>
        public static void CheckEntityCodeEquality(ILorbevelRequestContext context, IEntityCodeSpecificEntity entity)
        {
            if (context.EntityCode != EntityCode.Lists)
            {
                if (!string.Equals(entity.EntityCode, context.EntityCode.ToString(),
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception(
                        string.Format(
                            "The entity code '{0}' of the entity '{1}' is not equal to the context's entity code '{2}'.",
                            entity.EntityCode, entity.GetType().Name, context.EntityCode));
                }
            }
            else
            {
                string listCode = "Lists-" + context.ListTypeCode;
                if (!string.Equals(entity.EntityCode, listCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception(
                        string.Format(
                            "The entity code '{0}' of the entity '{1}' is not equal to the context's entity code '{2}'.",
                            entity.EntityCode, entity.GetType().Name, listCode));
                }
            }
        }

        /// <summary>
        /// Enum overload for callers that already hold both codes. The type is used only to name
        /// the entity in the message.
        /// </summary>
        public static void CheckEntityCodeEquality(EntityCode contextEntityCode, EntityCode entityEntityCode,
            Type entityType)
        {
            if (entityEntityCode != contextEntityCode)
            {
                throw new Exception(
                    string.Format(
                        "The entity code '{0}' of the entity '{1}' is not equal to the context's entity code '{2}'.",
                        entityEntityCode, entityType.Name, contextEntityCode));
            }
        }
    }
}
