/*
 * Defines the request that deletes one test set by its integer id, and an empty reply that carries
 * no fields. No member here sets Order, so the data-contract serializer writes them alphabetically
 * by name: AuthenticationData, then TestSetId. XmlSerializer follows declaration order and puts
 * TestSetId first.
 */
#region USING DIRECTIVES

using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Common.Constants;

#endregion

namespace welvoDor.Service.Entity.DTO.TestSet
{
    [XmlRoot(ElementName = "TestSets_Delete", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [XmlSerializerFormat]
    public class TestSets_Delete : IDeleteRequest, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The property is exposed as Id for IEntityIdSpecificDto&lt;int&gt; but is named TestSetId
        /// on the wire, and a missing element leaves it at 0.
        /// </summary>
        [XmlElement("TestSetId")]
        [DataMember(Name = "TestSetId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSets_DeleteResponse : IDeleteResponse
    {
    }
}
