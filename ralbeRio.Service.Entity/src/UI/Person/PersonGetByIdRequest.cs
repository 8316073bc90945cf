/*
 * Request DTO for GET /ui/persons/{Id}, answered with a PersonResponseSingle.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain.Security;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Person
{
	/// <summary>
	/// Id is a required int taken from the path. The domain Person type is fully qualified because
	/// Person alone names this namespace.
	/// </summary>
	[DataContract]
	[Api]
	[Route("/ui/persons/{Id}", "GET")]
	public class PersonGetByIdRequest : IRequestById<int>, IReturn<PersonResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>
	{
		/// <summary>
		/// Person ID
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
    }
}
