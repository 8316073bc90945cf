/*
 * One project in the instance projects list, given as an id and name pair.
 */
#region

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Projects
{
    [DataContract]
    [Api]
    public class InstancesByIdProjectsGetResponse : IEntityIdSpecificDto<string>, IResponseDto
    {
        #region Properties

        /// <summary>
        /// A string id, which is why the type implements IEntityIdSpecificDto&lt;string&gt; rather
        /// than the Guid form used by the instance requests.
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the project")]
        public string Id { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the project")]
        public string Name { get; set; }

        #endregion
    }
}
