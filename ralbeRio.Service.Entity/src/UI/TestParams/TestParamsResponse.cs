/*
 * Returns one parameter of a test or test set. It has the same three string fields and wire names
 * as TestParamsDto, so a client can send back what it received.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestParams
{
    [DataContract]
    [Api(Description = "TestParams service")]
    public class TestParamsResponse : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("The name of the parameter")]
        public string Name { get; set; }

        [DataMember(Name = "Description")]
        [Description("The description of the parameter")]
        public string Description { get; set; }

        /// <summary>
        /// DefaultValue is a string whatever the parameter holds, so any conversion happens outside
        /// this class.
        /// </summary>
        [DataMember(Name = "DefaultValue")]
        [Description("The default value of the parameter")]
        public string DefaultValue { get; set; }
    }
}
