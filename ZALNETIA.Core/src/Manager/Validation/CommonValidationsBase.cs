using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.Validation
{
    public class CommonValidationsBase
    {
        private readonly IValidationRepository _validationRepository;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public CommonValidationsBase(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
        {
            _validationRepository = validationRepository;
            _globalSettingsProvider = globalSettingsProvider;
        }

        /// <summary>
        /// checks if the validation type and validation code are valid
        /// </summary>
        /// <returns><c>true</c> if its a valid validation code else return <c>false</c>.</returns>
        /// <param name="validationType">Validation type.</param>
        /// <param name="code">Validation code.</param>
        internal bool IsValidValidationCode(int projId, string validationType, string code, string appCode = null)
        {
            // An empty or whitespace app code falls back to the global one.
            if (string.IsNullOrWhiteSpace(appCode))
            {
                appCode = _globalSettingsProvider.AppCode;
            }

            return _validationRepository.GetCollection(
                x => x.AppCode == appCode && x.ProjectId == projId && x.ValidationType == validationType && x.Code == code)
                .FirstOrDefault() != null;
        }
    }
}
