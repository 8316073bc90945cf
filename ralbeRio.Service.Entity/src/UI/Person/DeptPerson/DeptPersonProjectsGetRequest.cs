namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain.Security;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Получить проекты сотрудника
    /// </summary>
    [DataContract]
    [Api]
    [Route(path: "/ui/persons/{Id}/projects", verbs: "GET")]
    [EntityCodeSpecificRequest(entityCode: EntityCode.Person)]
    public class DeptPersonProjectsGetRequest :
        IRequestById<int>, IReturn<DeptPersonProjectsResponseCollection>, IShowInactiveDto, IRelatedTo<DeptPerson>
    {
        /// <inheritdoc />
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
    }
}
