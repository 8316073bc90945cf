/*
 * Describes one failed entity in a bulk reply by pairing the entity's Id with a Message explaining
 * the failure.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.BulkOperations.Response
{
    /// <summary>
    /// Instances appear as the elements of FailedResult.Errors.
    /// </summary>
    public class Error : IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("Entity's Id")]
        public int Id { get; set; }

        [DataMember(Name = "Message")]
        [Description("Error message")]
        public string Message { get; set; }
    }
}
