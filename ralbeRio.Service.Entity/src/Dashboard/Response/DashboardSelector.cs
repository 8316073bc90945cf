/*
 * Selector attached to a chart. It lists the options in Values and holds the current Value as an
 * untyped object, so a value of any type can be returned.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    [DataContract]
    public class DashboardSelector : IResponseDto
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Caption")]
        public string Caption { get; set; }

        /// <summary>
        /// Serialized under the name Type even though the property is named SelectorType.
        /// </summary>
        [DataMember(Name = "Type")]
        public string SelectorType { get; set; }

        [DataMember(Name = "Values")]
        public List<DashboardSelectorValue> Values { get; set; }

        [DataMember(Name = "Value")]
        public object Value { get; set; }
    }
}
