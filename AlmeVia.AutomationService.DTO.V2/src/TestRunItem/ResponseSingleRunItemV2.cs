using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using ServiceStack.Text;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.DTO.V2.Automation;

namespace AlmeVia.AutomationService.DTO.V2.TestRunItem
{
    /// <summary>
    /// Represents a Response for a request regarding a single TestRun item.
    /// </summary>
    [Api("TestRunItem Service")]
    public class ResponseSingleRunItemV2 : ResponseSingleRunItemBase
    {
               
        /// <summary>
        /// An Array of Automations that apply to that test
        /// </summary>
        [ApiMember(Name="Automations", Description="Test automation information", ParameterType="body", DataType="ResponseSingleAutomationV2[]", IsRequired=true)]        
        public ResponseSingleAutomationV2[] Automations { get; set; }
    }
}
