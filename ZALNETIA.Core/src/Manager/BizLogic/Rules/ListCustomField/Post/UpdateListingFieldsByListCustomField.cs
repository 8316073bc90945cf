using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Post
{
    /// <summary>
    /// Rule to reset listing fields (preferences) when a <see cref="ListCustomField"/> is updated and its IsOnListing value has changed.
    /// </summary>
    public class UpdateListingFieldsByListCustomField : IBizPostRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly IPreferenceManager _preferenceManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateListingFieldsByListCustomField"/> rule.
        /// </summary>
        public UpdateListingFieldsByListCustomField(IPreferenceManager preferenceManager)
        {
            _preferenceManager = preferenceManager;
        }

        public void Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            var isOnListingChanged = false;
            if (newEntity != null)
            {
                // On create there is no old value, so adding a field that is on the listing counts
                // as a change.
                var oldIsOnListing = oldEntity?.IsOnListing ?? false;
                isOnListingChanged = newEntity.IsOnListing != oldIsOnListing;
            }
            else if (oldEntity != null)
            {
                // On delete, saved columns are reset only if the removed field was shown on the
                // listing.
                isOnListingChanged = oldEntity.IsOnListing; // Always reset if record is deleted by Admin
            }

            if (isOnListingChanged)
            {
                var entityCode = newEntity?.EntityCode ?? oldEntity?.EntityCode;
                if (string.IsNullOrWhiteSpace(entityCode)) return;

                // Every saved column layout for this entity is removed, which makes listings
                // rebuild their columns.
                var preferenceCode = $"UI-Listing-{entityCode}-Columns";
                var preferences = _preferenceManager.GetCollection(x => x.Code == preferenceCode).ToList();

                if (preferences.Any())
                {
                    foreach (var preference in preferences)
                    {
                        _preferenceManager.Remove(preference);
                    }
                }
            }
        }
    }
}
