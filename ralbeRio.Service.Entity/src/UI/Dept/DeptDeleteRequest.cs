using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Dept
{
    using System.Runtime.Serialization;
    using ZALNETIA.Common.Domain;
    using ServiceStack.ServiceHost;

    /// <summary>
    ///     The dept delete request.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/depts/{Id}", "DELETE")]
    public class DeptDeleteRequest : IRequestDelete<int>, IRelatedTo<Dept>
    {
        /// <summary>
        ///     Gets or sets the id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name="Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
