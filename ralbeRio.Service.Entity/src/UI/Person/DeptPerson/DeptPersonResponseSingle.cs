namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Domain.Security;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Сотрудник отдела (параметры аутентификации)
    /// </summary>
    [DataContract]
    [Api]
    public class DeptPersonResponseSingle : 
        PersonResponseBase, IRelatedTo<DeptPerson>
    {
        /// <summary>
        /// Gets or sets the Password.
        /// </summary>
        [DataMember(Name = "Password")]
        public string Password { get; set; }
    }
}
