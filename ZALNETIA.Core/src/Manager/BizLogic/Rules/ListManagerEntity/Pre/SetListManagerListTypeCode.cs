/*
 * Before a new list manager entity is saved, derives its ListTypeCode from ListName. Whitespace
 * and quotes are stripped, and the length and character set are checked. BuildListTypeCode then
 * makes the code unique within the application, possibly by appending the current department id. A
 * QuickForm outside the lists class that uses the code as form name or caption also blocks it.
 * Updates and null entities pass through unchanged, and every rejection is a thrown Exception.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre
{
    public class SetListManagerListTypeCode : IBizPreRule<ZALNETIA.Common.Domain.ListManagerEntity>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IListManagerRepository _listManagerRepository;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IQuickFormRepository _quickFormRepository;
        private static readonly int ListTypeCodeMaxChars = 24;

        public SetListManagerListTypeCode(ILorbevelRequestContext requestContext, IListManagerRepository listManagerRepository, IGlobalSettingsProvider globalSettingsProvider, IQuickFormRepository quickFormRepository)
        {
            _requestContext = requestContext;
            _listManagerRepository = listManagerRepository;
            _globalSettingsProvider = globalSettingsProvider;
            _quickFormRepository = quickFormRepository;
        }

        public ZALNETIA.Common.Domain.ListManagerEntity Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
        {
            if (newEntity == null || oldEntity != null)
            {
                return newEntity;
            }
            // Example: a ListName of "My 'Task' List" becomes MyTaskList after this and the two
            // quote removals.
            var listTypeCode = Regex.Replace(newEntity.ListName, @"\s+", string.Empty);       // remove whitespaces
            listTypeCode = listTypeCode.Replace("'", string.Empty);                           // remove single quote
            listTypeCode = listTypeCode.Replace("\"", string.Empty);                          // remove double quote

            if (listTypeCode.Length > ListTypeCodeMaxChars)
                throw new Exception(string.Format("The list name must not be longer than {0} characters ({1} characters were entered)", ListTypeCodeMaxChars, listTypeCode.Length));

            // Any character left other than A-Z, a-z or 0-9 fails here, and so does an empty
            // result, such as a name made only of spaces.
            if (!Regex.IsMatch(listTypeCode, "^[A-Z0-9]+$", RegexOptions.IgnoreCase))
                throw new Exception("The list name is unavailable. Please go back and choose another list name."); 
            
            listTypeCode = BuildListTypeCode(listTypeCode, newEntity.ListName);

            // Check again for QuickForm in case another exists with the same FormName, but different ListTypeCode.
            if (_quickFormRepository.GetCollection(x => x.Class != "lormeTro.Lists" && (x.FormName == listTypeCode || x.FormCaption == listTypeCode)).Any())
                throw new Exception("The list name is unavailable. Please go back and choose another list name."); 

            newEntity.ListTypeCode = listTypeCode;
            return newEntity;
        }

        /// <summary>
        /// Returns listTypeCode if no list manager in this application uses it; otherwise it
        /// retries with the department id appended, and throws when the clash cannot be resolved.
        /// </summary>
        private string BuildListTypeCode(string listTypeCode, string listName)
        {
            var appCode = _globalSettingsProvider.AppCode;
            var deptId = _requestContext.DeptId;
            var listManager = _listManagerRepository.GetCollection(x => x.AppCode == appCode && x.ListTypeCode == listTypeCode).FirstOrDefault();

            if (listManager == null)
            {
                return listTypeCode;
            }

            // if the DeptId isn't already in the listTypeCode, then append the DeptId
            // The GroupId is assigned the Department Id, so we can compare the value of the GroupId (if the listManager belongs to the same dept)
            // and append accordingly before throwing the exception.
            if (!listTypeCode.Contains(deptId.ToString()))  
            {
                // The clashing list belongs to the current department, so the name is reported as
                // taken.
                if (listManager.GroupId == deptId)
                {
                    throw new Exception($"List '{listName}' already exists for this application. Please go back and choose another list name.");
                }
                listTypeCode = $"{listTypeCode}{deptId}";
                
                if (listTypeCode.Length > ListTypeCodeMaxChars)
                {
                    // Example: a 23-character code with department 123 becomes 26 characters; it
                    // is cut to 21 characters and 123 is appended again, giving 24.
                    listTypeCode = listTypeCode.Substring(0, (ListTypeCodeMaxChars - deptId.ToString().Length) ); // subtract dept id length from max to get position in the string
                    listTypeCode = $"{listTypeCode}{deptId}";
                }
                
                // The suffixed code now contains the department id, so a further clash in the
                // recursive call ends in the exception rather than another append, and recursion
                // goes at most one level deep.
                return BuildListTypeCode(listTypeCode, listName);
            }

            throw new Exception($"List '{listName}' already exists for this application. Please go back and choose another list name.");
        }
    }
}
