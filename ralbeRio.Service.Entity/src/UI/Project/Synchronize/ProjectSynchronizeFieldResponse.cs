/*
 * Recursive field description used by ProjectSynchronizeConfigResponse. It holds a name, a
 * caption, a FieldTypes value, an int width and a source string, plus a Controls array of the same
 * type, so a field can contain child fields to any depth.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    public class ProjectSynchronizeFieldResponse : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("A name of a filed")]
        public string Name { get; set; }
        [DataMember(Name = "Caption")]
        [Description("A caption of a filed")]
        public string Caption { get; set; }
        [DataMember(Name = "Type")]
        public FieldTypes Type { get; set; }
        [DataMember(Name = "Width")]
        [Description("A width of a filed")]
        public int Width { get; set; }
        [DataMember(Name = "Source")]
        [Description("A source of a filed")]
        public string Source { get; set; }
        /// <summary>
        /// Self-referencing array; code walking the tree has to treat a null or empty Controls as a
        /// leaf for the walk to end.
        /// </summary>
        [DataMember(Name = "Controls")]
        public ProjectSynchronizeFieldResponse[] Controls { get; set; }
    }
}
