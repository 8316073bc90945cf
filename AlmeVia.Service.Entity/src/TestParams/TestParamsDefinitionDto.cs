/*
 * Request-side parameter definition with the same three string fields as ResponseTestParams; both
 * params PUT requests send an array of these.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestParams
{
    public class TestParamsDefinitionDto: IRequestDto
    {
        [Description("The name of the parameter")]        
        public string Name { get; set; }

        [Description("The description of the parameter")]        
        public string Description { get; set; }

        [Description("The default value of the parameter")]        
        public string DefaultValue { get; set; }
    }
}
