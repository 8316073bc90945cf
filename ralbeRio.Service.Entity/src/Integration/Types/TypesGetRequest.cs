/*
 * Parameterless request DTO for GET /integration/types.
 */
#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Types
{
	/// <summary>
	/// With no members, every call looks the same; the reply type is ResponseTypesCollection.
	/// </summary>
	[DataContract]
    [Api]
	[Route("/integration/types", "GET", Summary = "Returns the list of available types", Notes = "Returns only the type to which the user has access.")]
	public class TypesGetRequest : IRequestDto, IReturn<ResponseTypesCollection>
	{
    }
}
