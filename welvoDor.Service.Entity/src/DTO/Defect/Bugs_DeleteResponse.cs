/*
 * Empty reply to a bug delete request; its arrival is the whole result.
 */
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DTO.Interfaces;

namespace welvoDor.Service.Entity.DTO.Defect
{
    [DataContract(Namespace = Constants.WcfNamespaces.NEW)]
    public class Bugs_DeleteResponse : IDeleteResponse
    {
		#region Properties

		#endregion
    }
}
