namespace ralbeRio.Service.Entity.UI.Dept
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using ZALNETIA.Common.Domain;
    
    /// <summary>
    ///     The dept patch request.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/depts/{Id}", "PATCH")]
    public class DeptPatchRequest : IRequestPatch<int>, IReturn<DeptResponseSingle>, IRelatedTo<Dept>
    {
        /// <summary>
        ///     Gets or sets the company id.
        /// </summary>
        [DataMember(Name = "CompanyId")]
        public int? CompanyId { get; set; }

        /// <summary>
        ///     Gets or sets the dept name.
        /// </summary>
        [DataMember(Name = "DeptName")]
        public string DeptName { get; set; }

        /// <summary>
        ///     Gets or sets the page size.
        /// </summary>
        [DataMember(Name = "PageSize")]
        public int? PageSize { get; set; }

        /// <summary>
        ///     Gets or sets the id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name="Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
