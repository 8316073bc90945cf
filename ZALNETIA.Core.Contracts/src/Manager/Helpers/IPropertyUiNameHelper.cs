/*
 * Looks up the UI caption of a domain property per entity code and project.
 */
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Contracts.Manager.Helpers
{
    public interface IPropertyUiNameHelper
    {
        string GetPropertyUICaption(EntityCode entityCode, int projectId, string domainPropertyName);
    }
}
