/*
 * Action attached to a ComboboxItem through its Actions list. It carries only a type string under
 * the contract name Type.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class ComboboxItemAction
    {
        [DataMember(Name = "Type")]
        [Description("A type of an action")]
        public string Type { get; set; }
    }
}
