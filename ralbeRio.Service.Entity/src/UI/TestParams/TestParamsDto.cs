/*
 * Holds one parameter as sent in a PUT body: a name, a description and a default value, all
 * strings.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestParams
{
    /// <summary>
    /// TestParamsResponse has the same three fields under the same wire names, so request and
    /// response shapes match one to one.
    /// </summary>
    public class TestParamsDto : IRequestDto
    {
        [DataMember(Name = "Name")]
        [Description("The name of the parameter")]
        public string Name { get; set; }

        [DataMember(Name = "Description")]
        [Description("The description of the parameter")]
        public string Description { get; set; }

        [DataMember(Name = "DefaultValue")]
        [Description("The default value of the parameter")]
        public string DefaultValue { get; set; }
    }
}
