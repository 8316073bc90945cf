/*
 * Reply returning a sequence of Attachment objects under the Attachments_GetAttachmentsListResult
 * name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.File
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Attachments_GetAttachmentsListResponse : IResponseDto 
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.Attachments_GetAttachmentsListResult)]
        public IEnumerable<Attachment> Result { get; set; }

        #endregion
    }
}
