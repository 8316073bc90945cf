/*
 * Name and value pair for a parameter, marked as a response DTO and holding two string properties.
 */
using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestParams
{
    public class TestParamsDto: IResponseDto
    {
        [Description("The parameter name")]        
        public string Name { get; set; }
        [Description("The parameter name")]        
        public string Value { get; set; }
    }
}
