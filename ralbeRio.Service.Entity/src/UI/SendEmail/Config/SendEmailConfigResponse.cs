/*
 * Response for the SendEmail config requests: an entity display name, a default body, combobox
 * lists of tags and users, and a list type code.
 */
using ralbeRio.Service.Entity.Common;
using System.Collections.Generic;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config
{
    public class SendEmailConfigResponse : IResponseDto
    {
        public string EntityUserFriendlyName { get; set; }
        public string DefaultBody { get; set; }
        public List<ComboboxItem> Tags { get; set; }
        public List<ComboboxItem> Users { get; set; }
        public string ListTypeCode { get; set; }
    }
}
