/*
 * Holds two authenticated read requests for project tasks: one loads a single task by id, and one
 * loads a page of tasks matching a condition. Both carry the EntityCodeSpecificRequest attribute
 * with the ProjectTask code from ZALNETIA.Common.Constants.EntityCode. They implement the shared
 * load interfaces, and their replies are ProjectTasks_LoadResponse and
 * ProjectTasks_LoadByCriteriaResponse.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "ProjectTasks_Load", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTasks_Load : ILoadRequest
    {
        /// <summary>
        /// The property is named Id but travels as TaskId in both XML and data-contract form; an
        /// absent element leaves it at 0.
        /// </summary>
        [XmlElement("TaskId")]
        [DataMember(Name = "TaskId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }

    /// <summary>
    /// Paged query for project tasks: condition and sorting are passed as raw strings, and page
    /// size and number as integers.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "ProjectTasks_LoadByCriteria", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTasks_LoadByCriteria : ILoadByCriteriaRequest
    {
        /// <summary>
        /// Order 0 to 4 keeps the declared sequence. Alphabetical order would instead give
        /// AuthenticationData, Condition, PageNumber, PageSize, Sorting.
        /// </summary>
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("Condition")]
        [DataMember(Name = "Condition", Order = 1)]
        public string Condition { get; set; }

        [XmlElement("Sorting")]
        [DataMember(Name = "Sorting", Order = 2)]
        public string Sorting { get; set; }

        /// <summary>
        /// Both paging values are ints, so absent elements leave them at 0; this class does not
        /// check their range.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Name = "PageSize", Order = 3)]
        public int PageSize { get; set; }

        [XmlElement("PageNumber")]
        [DataMember(Name = "PageNumber", Order = 4)]
        public int PageNumber { get; set; }
    }
}
