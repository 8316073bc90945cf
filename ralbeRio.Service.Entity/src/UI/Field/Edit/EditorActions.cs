/*
 * Response flags that tell an editor which in-place operations it may offer. Each flag is
 * serialized under a lowercase name.
 */
namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using ServiceStack.ServiceHost;
    using ralbeRio.Service.Entity.Common.Interfaces;

    [DataContract]
    [Api]
    public class EditorActions : IResponseDto
    {
        /// <summary>
        /// These are plain bools, so any flag left unset defaults to false. A freshly created
        /// EditorActions therefore allows none of add, update or delete.
        /// </summary>
        [DataMember(Name = "add")]
        [Description("Allow in-place Add operation")]
        public bool Add { get; set; }

        [DataMember(Name = "update")]
        [Description("Allow in-place Update operation")]
        public bool Update { get; set; }

        [DataMember(Name = "delete")]
        [Description("Allow in-place Delete operation")]
        public bool Delete { get; set; }
    }
}
