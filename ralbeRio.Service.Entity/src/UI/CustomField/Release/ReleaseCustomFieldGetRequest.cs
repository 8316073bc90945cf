/*
 * Declares the GET request for the list of release custom fields within one project, built on the
 * collection request base.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Release {
    /// <summary>
    /// Shares its path with the release POST request, so the verb decides which applies; the
    /// ProjectId placeholder binds to an inherited member.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields", "GET",
        Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseCustomFieldGetRequest : CustomFieldRequestCollectionBase {
    }
}
