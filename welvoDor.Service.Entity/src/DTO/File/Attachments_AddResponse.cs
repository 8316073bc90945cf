/*
 * Reply to an attachment add request, holding one integer result under the Attachments_AddResult
 * name.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.File
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_AddResponse : IResponseDto
    {
			#region Properties

        [DataMember(Name = WcfMessageProperties.Attachments_AddResult)]
        public int Result { get; set; }
    	
    	#endregion
    }
}
