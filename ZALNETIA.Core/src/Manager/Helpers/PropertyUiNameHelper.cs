/*
 * Finds the UI caption for a domain property by loading the project's field metadata for an entity
 * code and matching the property name.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using System.Linq;

namespace ZALNETIA.Core.Manager.Helpers
{
    public class PropertyUiNameHelper : IPropertyUiNameHelper
    {
        private readonly IMetadataManager _metadataManager;

        public PropertyUiNameHelper(IMetadataManager metadataManager)
        {
            _metadataManager = metadataManager;
        }

        public string GetPropertyUICaption(EntityCode entityCode, int projectId, string domainPropertyName)
        {
            var domainProperties = _metadataManager.GetProjectFields(entityCode, projectId).ToArray();
            EntityCodeUtilities.ConvertFields(entityCode.ToString(), domainProperties);
            // The array is first passed to ConvertFields with the entity code's name; matching
            // ignores case under the current culture, and no match returns null.
            var domainProperty = domainProperties.FirstOrDefault(f => string.Equals(f.Name, domainPropertyName, System.StringComparison.CurrentCultureIgnoreCase));
            return domainProperty?.Caption;
        }
    }
}
