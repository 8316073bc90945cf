/*
 * One condition row of a filter, serialized under its own property names; the filter requests and
 * the full filter response each carry a list of these.
 */
namespace ralbeRio.Service.Entity.UI.Filter
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ServiceStack.ServiceHost;

    [DataContract]
    [Api]
    public class ConditionItem
    {
        [DataMember(Name = "Field")]
        public string Field { get; set; }

        [DataMember(Name = "Caption")]
        public string Caption { get; set; }

        /// <summary>
        /// Value is a list, so one condition can hold several values; Open, Close, Condition and
        /// AndOr are plain strings and nothing here checks them.
        /// </summary>
        [DataMember(Name = "Value")]
        public List<string> Value { get; set; }

        [DataMember(Name = "Open")]
        public string Open { get; set; }

        [DataMember(Name = "Close")]
        public string Close { get; set; }

        [DataMember(Name = "Condition")]
        public string Condition { get; set; }

        [DataMember(Name = "AndOr")]
        public string AndOr { get; set; }
    }
}
