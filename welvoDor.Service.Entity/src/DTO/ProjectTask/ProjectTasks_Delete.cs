/*
 * Request to delete one project task, named by an integer id and sent with the caller's
 * authentication data. Unlike the add request, it carries no entity payload.
 */
namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "ProjectTasks_Delete", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class ProjectTasks_Delete : IDeleteRequest
    {
        /// <summary>
        /// On the wire this is TaskId. No Order is set, so DataContractSerializer writes members
        /// alphabetically, which puts AuthenticationData before TaskId.
        /// </summary>
        [XmlElement("TaskId")]
        [DataMember(Name = "TaskId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
