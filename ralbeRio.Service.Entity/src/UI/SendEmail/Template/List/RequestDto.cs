/*
 * Defines the ServiceStack request DTOs for list-scoped email templates: delete, get-all,
 * get-by-id and combobox. ServiceStack picks a class by matching the HTTP verb and route template,
 * then fills properties named after the path placeholders. Unlike the other entity kinds in this
 * folder, each class here declares a ListManagerId that comes from the URL, so every route nests
 * under /lists/{ListManagerId}.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.List
{                   
    #region SendEmail DELETE

    /// <summary>
    /// A DELETE must name both the list manager and the template {Id}; EntityCode.List tags the
    /// request with the entity kind its route belongs to.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/template/{Id}", "DELETE", Summary = "Delete template")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class SendEmailListTemplateDeleteRequest : SendEmailTemplateDeleteBase, IListManagerIdDto
    {
        /// <summary>
        /// Bound from the {ListManagerId} path segment. IsRequired on DataMember makes
        /// DataContractSerializer reject input that lacks it, while ApiMember only shapes the API
        /// description. The same property is repeated in each list request below, so a change here
        /// must be copied to all four.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId
        {
            get;
            set;
        }
    }
    #endregion

    #region SendEmail GET ALL
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/template", "GET", Summary = "Get all templates")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class SendEmailListTemplateGetAllRequest : SendEmailTemplateGetAllBase, IListManagerIdDto
    {
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId
        {
            get;
            set;
        }
    }
    #endregion

    #region SendEmail GET BY ID

    /// <summary>
    /// Uses the same route template as the delete request above, so only the HTTP verb decides
    /// which of the two classes ServiceStack binds.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/template/{Id}", "GET", Summary = "Get template")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class SendEmailListTemplateGetByIdRequest : SendEmailTemplateGetByIdBase, IListManagerIdDto
    {
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId
        {
            get;
            set;
        }
    }
    #endregion

    #region SendEmail GET COMBOBOX

    /// <summary>
    /// Has as many segments as the by-id GET route, with the literal combobox where that route has
    /// {Id}; keep the two paths distinct when editing either.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class SendEmailListTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase, IListManagerIdDto
    {
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId
        {
            get;
            set;
        }
    }
    #endregion
}
