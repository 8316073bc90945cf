/*
 * Declares the DELETE request for one person filter, tagged with EntityCode.Person. Unlike the
 * defect filter routes, /ui/persons/filters/{Id} has no project segment, so the filter id is the
 * only input. IReturnVoid means there is no response body.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.Filter.DeptPerson
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/persons/filters/{Id}", "DELETE", Summary = "Deletes a filter by Id")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonFilterDeleteRequest :
        IRequestDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// Path-bound int key; with no project id, it alone identifies the filter.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMemberAttribute(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        #region Implementation of IEntityIdSpecificDto

        public int Id { get; set; }
        #endregion
        #endregion
    }
}
