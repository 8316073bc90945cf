/*
 * Describes a webhook by target url and event name.
 */
using System.Runtime.Serialization;
using ServiceStack;
using ServiceStack.Text;

namespace welnoVo.Webhooks.DTO.Models
{
    /** JIRA native webhook objects **/
    public class WebHook 
    {
        public string url { get; set; }
        /// <summary>
        /// Sets the serialized name event, since event is a reserved C# keyword.
        /// </summary>
        [DataMember(Name = "event")]
        public string Event { get; set; }
    }
}
