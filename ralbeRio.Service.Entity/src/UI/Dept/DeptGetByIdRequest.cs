namespace ralbeRio.Service.Entity.UI.Dept
{
    using ralbeRio.Service.Entity.Common.Interfaces;
    using System.Runtime.Serialization;
    using ZALNETIA.Common.Domain;
    using ServiceStack.ServiceHost;

	/// <summary>
	/// The request for a single dept
	/// </summary>
	[DataContract]
    [Api]
    [Route("/ui/depts/{Id}", "GET")]
    public class DeptGetByIdRequest : IRequestById<int>, IReturn<DeptResponseSingle>, IRelatedTo<Dept>
    {
        /// <summary>
        ///     Gets or sets the id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
