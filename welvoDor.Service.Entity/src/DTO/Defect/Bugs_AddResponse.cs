/*
 * Reply to a bug add request, holding a single integer result under the Bugs_AddResult name. Only
 * DataContract attributes are present, so it defines no XmlSerializer root.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Bugs_AddResponse : IAddResponse
    {
        #region Properties

        [DataMember(Name = WcfMessageProperties.Bugs_AddResult)]
        public int Result { get; set; }

        #endregion
    }
}
