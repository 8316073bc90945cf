/*
 * Declares the DELETE request that removes one person custom field by the integer ID taken from
 * the URL path.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// Shares its path with the person get-by-ID and patch requests, so only the HTTP verb selects
    /// this one; the route has no project segment.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields/{Id}", "DELETE",
        Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldDeleteRequest : IRequestDelete<int> {
        /// <summary>
        /// Required in both the data contract and the API description, and it is the only route
        /// placeholder, so this value alone picks the field.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true),
         ApiMember(Name = "Id",
             Description = "The ID of the custom field you want to get", ParameterType = "path",
             IsRequired = true)]
        public int Id { get; set; }
    }
}
