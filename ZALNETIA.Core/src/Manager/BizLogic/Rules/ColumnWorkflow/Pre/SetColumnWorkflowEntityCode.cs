/*
 * Pre-save rule that overwrites the EntityCode of the incoming column workflow with a value
 * derived from the request context, so saved records satisfy ColumnWorkflowEntityCodeFilter's
 * matching rule. A null new entity is passed through as null.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ColumnWorkflow.Pre
{
    public class SetColumnWorkflowEntityCode : IBizPreRule<ZALNETIA.Common.Domain.ColumnWorkflow>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public SetColumnWorkflowEntityCode(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public ZALNETIA.Common.Domain.ColumnWorkflow Process(ZALNETIA.Common.Domain.ColumnWorkflow newEntity, ZALNETIA.Common.Domain.ColumnWorkflow oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            string entityCode;

            // The derivation matches the filter: list requests use ListTypeCode and throw when it
            // is blank, and other requests use the enum name via ToString.
            if (_requestContext.EntityCode == EntityCode.Lists)
            {
                var listTypeCode = _requestContext.ListTypeCode;

                if (string.IsNullOrWhiteSpace(listTypeCode))
                {
                    throw new Exception("ListTypeCode is missing in the request context.");
                }

                entityCode = listTypeCode;
            }
            else
            {
                entityCode = _requestContext.EntityCode.ToString();
            }

            // Any EntityCode the caller supplied is replaced, and oldEntity is never consulted.
            newEntity.EntityCode = entityCode;

            return newEntity;
        }
    }
}
