/*
 * Adds the release ID, bound from the {Id} route segment, to the inherited project ID, for the
 * release requests that address one release.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases Service")]
    public class RequestReleaseByIdBase : RequestReleaseBase, IIdentifiableDto
    {
        [ApiMember(Name = "Id",
            Description = "The ID of the release",
            ParameterType = "path",
            DataType = "string",
            IsRequired = true)]
        public int Id { get; set; }
    }
}
