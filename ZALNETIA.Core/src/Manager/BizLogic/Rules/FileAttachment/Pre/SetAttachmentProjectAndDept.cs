/*
 * Stamps an attachment with the project and department of the current request. For list entity
 * codes it first looks up the matching list definition. The attachment gets project 0 when the
 * request targets the list manager itself or that list's data is separated company-wide, and the
 * request's project otherwise.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre
{
    public class SetAttachmentProjectAndDept : IBizPreRule<ZALNETIA.Common.Domain.FileAttachment>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        public SetAttachmentProjectAndDept(ILorbevelRequestContext requestContext
                                           , IListManagerEntityManager listManagerEntityManager)
        {
            _requestContext = requestContext;
            _listManagerEntityManager = listManagerEntityManager;
        }
        public ZALNETIA.Common.Domain.FileAttachment Process(ZALNETIA.Common.Domain.FileAttachment newEntity, ZALNETIA.Common.Domain.FileAttachment oldEntity)
        {
            if (newEntity == null) return null;

            ZALNETIA.Common.Domain.ListManagerEntity listManagerEntity = null;
            if (newEntity.EntityCode.StartsWith("Lists-"))
            {
                // A non-blank list type in the request wins; otherwise the prefix is removed from
                // the entity code, so "Lists-Risks" gives "Risks".
                var listTypeCode = string.IsNullOrWhiteSpace(_requestContext.ListTypeCode)
                    ? newEntity.EntityCode.Replace("Lists-", string.Empty)  //nescessery for attachments into childs grid (grid-level 2)
                    : _requestContext.ListTypeCode;
                // Only the first match is used. When there is none, listManagerEntity stays null,
                // and the null-conditional check below treats the list as not company-wide.
                listManagerEntity = _listManagerEntityManager.GetCollection(x => x.ListTypeCode == listTypeCode).FirstOrDefault();
            }

            if (_requestContext.EntityCode == EntityCode.ListManager || listManagerEntity?.ListDataSeparatedBy == "CompanyWide")
            {
                newEntity.ProjectId = 0;
            }
            else
            {
                newEntity.ProjectId = _requestContext.ProjId;
            }
            // The department comes from the request in every case, including when the project is
            // 0.
            newEntity.DeptId = _requestContext.DeptId;

            return newEntity;

        }
    }
}
