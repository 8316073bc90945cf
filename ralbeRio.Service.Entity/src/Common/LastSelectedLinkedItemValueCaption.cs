/*
 * Pairs a string Value with a string Caption under explicit DataMember names, with the same two
 * members as ValueCaption.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Common
{
    public class LastSelectedLinkedItemValueCaption : IResponseDto
    {
        [DataMember(Name = "Value")]
        public string Value { get; set; }

        [DataMember(Name = "Caption")]
        public string Caption { get; set; }
    }
}
