/*
 * Response body for the editor configuration that extends EditorConfigResponse with MaxFields.
 * MaxFields is an int, so it serializes as 0 if a handler leaves it unset.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.UI.Config;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    [DataContract]
    [Api]
    public class ListCustomFieldEditorConfigResponse : EditorConfigResponse
    {
        [DataMember(Name = "MaxFields")]
        [Description("Maximum number of fields")]
        public int MaxFields { get; set; }
    }
}
