/*
 * Sets the EntityCode of a workflow being added or updated from the request context before it is
 * saved. Under a List context the list type code is used and must be non-blank, otherwise the call
 * throws; under any other context the enum name is stored, e.g. EntityCode.TestStep becomes
 * "TestStep".
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Pre
{
    public class SetWorkflowEntityCode : IBizPreRule<ZALNETIA.Common.Domain.Workflow>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public SetWorkflowEntityCode(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public ZALNETIA.Common.Domain.Workflow Process(ZALNETIA.Common.Domain.Workflow newEntity, ZALNETIA.Common.Domain.Workflow oldEntity)
        {
            // With no new entity there is nothing to label.
            if (newEntity == null)
            {
                return null;
            }

            //workflows share this service with Lists, just use the listtype as entity

            newEntity.EntityCode = _requestContext.EntityCode == EntityCode.List
                ? (!string.IsNullOrWhiteSpace(_requestContext.ListTypeCode)
                    ? _requestContext.ListTypeCode
                    : throw new Exception("ListTypeCode is missing in the request context."))
                : _requestContext.EntityCode.ToString();

            return newEntity;
        }
    }
}
