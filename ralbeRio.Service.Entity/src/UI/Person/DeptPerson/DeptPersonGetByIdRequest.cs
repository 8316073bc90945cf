namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain.Security;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Получение одного пользователя
    /// </summary>
    [DataContract]
    [Api]
    [Route(path: "/ui/persons/{Id}", verbs: "GET")]
    [EntityCodeSpecificRequest(entityCode: EntityCode.Person)]
    public class DeptPersonGetByIdRequest :
        IRequestById<int>, IReturn<DeptPersonResponseSingle>, IRelatedTo<DeptPerson>
    {
        /// <inheritdoc />
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
