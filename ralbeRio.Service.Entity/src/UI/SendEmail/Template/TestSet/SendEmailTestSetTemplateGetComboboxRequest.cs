/*
 * Binds the template combobox list to the TestSet entity code and its project path.
 */
#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template.TestSet
{
    /// <summary>
    /// This route has the same shape as the testsets template/{Id} GET route, with combobox as a
    /// literal segment in place of an Id.
    /// </summary>
    [DataContract]
    [Api(Description = "SendEmail service")]
    [Route("/ui/projects/{ProjectId}/testsets/sendemail/template/combobox", "GET", Summary = "Get all templates as combobox")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class SendEmailTestSetTemplateGetComboboxRequest : SendEmailTemplateGetComboboxBase
    {
    }
}
