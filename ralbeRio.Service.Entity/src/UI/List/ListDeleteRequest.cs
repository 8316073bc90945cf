/*
 * Describes the DELETE call that removes one list, bound from the URL path plus an optional query
 * flag. It carries only input, and IReturnVoid types the call as returning no response body.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.List
{    
    /// <summary>
    /// Each {placeholder} fills the property of the same name. For example, DELETE
    /// /ui/projects/3/lists/7/42 yields ProjectId 3, ListManagerId 7 and Id 42.
    /// </summary>
    [DataContract]
    [Api( Description = "List service" )]
    [Route( "/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}", "DELETE", Summary = "Deletes list", Notes = "The list with the specified ID must exist. The authenticating user must have the Delete privilege for Lists." )]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListDeleteRequest :
        IRequestDelete<int>,
        IProjectSpecificDto,
        IListManagerIdDto,
        IReturnVoid,
        ISequentialDto,
        IRelatedTo<ZALNETIA.Common.Domain.List>
    {         
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list will be added",
                   ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// Required and non-nullable here, unlike ListDataResponse.ListManagerId, which may be
        /// null.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to",
                   ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember( Name = "Id", IsRequired = true )]
        [ApiMember(Name="Id", Description="The ID of the list to delete", 
            ParameterType="path", IsRequired=true)]
        public int Id { get; set; }

        /// <summary>
        /// Read from the query string. When it is absent, the bool keeps its default of false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public Boolean IsSequentialRequest { get; set; }
    }

}
