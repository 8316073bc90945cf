/*
 * Editor configuration reply that extends EditorConfigResponse with one extra serialized number,
 * MaxFields, which is 0 when the service never sets it.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    [DataContract]
    [Api]
    public class CustomFieldEditorConfigResponse: EditorConfigResponse
    {
        [DataMember(Name = "MaxFields")]
        [Description("Maximum number of fields")]
        public int MaxFields { get; set; }
       
    }
}
