namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain.Security;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Удаление пользователя полностью. (удалить с базы)
    /// </summary>
    [DataContract]
    [Api]
    [Route(path: "/ui/persons/{Id}/permanent", verbs: "DELETE")]
    [EntityCodeSpecificRequest(entityCode: EntityCode.Person)]
    public class DeptPersonPermanentlyDeleteRequest :
        IRequestDelete<int>, ISecurityAdminDto, IReturnVoid, IRelatedTo<DeptPerson>, ISequentialDto
    {
        /// <inheritdoc />
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
