using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre
{
    /// <summary>
    /// Rule to fill the folder entity default values.
    /// </summary>
    public class FillFolderDefaultValues : IBizPreRule<ZALNETIA.Common.Domain.Folder> 
    {
        private readonly ILorbevelRequestContext _context;
        
        public FillFolderDefaultValues(ILorbevelRequestContext context)
        {
            this._context = context;
        }

        public ZALNETIA.Common.Domain.Folder Process(ZALNETIA.Common.Domain.Folder newEntity, ZALNETIA.Common.Domain.Folder oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // Runs before any field is set, so a mismatch stops the rule before the entity
            // changes.
            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            // Fill the deptId with the context deptId
            newEntity.DeptId = _context.DeptId;

            // The IsPublic field should be set public by default.
            if (oldEntity == null || newEntity.EntityCode != oldEntity.EntityCode)
            {
                // File exchange folders keep whatever visibility they were given.
                if (newEntity.EntityCode?.ToLower() != "fileexchanges")
                {
                    newEntity.IsPublic = true;
                    newEntity.IsCompanyWide = false;
                }
            }

            //We will NEVER allow a folder to be Version typeness!
            newEntity.IsVersion = false;

            return newEntity;
        }
    }
}
