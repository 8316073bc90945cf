/*
 * Declares the GET request that fetches one person filter by id and answers with a FilterResponse.
 * The route has no project segment, so the request is not scoped to a project.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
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
    [RouteAttribute("/ui/persons/filters/{Id}", "GET", Summary = "Returns a filter by Id")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonFilterGetByIdRequest : IRequestDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
    {
        #region REQUEST PROPERTIES

        /// <summary>
        /// Bound from {Id}. It shares this route with the DELETE and PATCH person filter requests;
        /// only the verb differs.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMemberAttribute(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        #region Implementation of IEntityIdSpecificDto

        public int Id { get; set; }
        #endregion
        #endregion
    }
}
