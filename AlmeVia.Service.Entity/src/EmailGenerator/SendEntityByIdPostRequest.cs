using ServiceStack.ServiceHost;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common.Interfaces;
namespace AlmeVia.Service.Entity.EmailGenerator
{
    /// <summary>
    /// Sends the entity by email
    /// </summary>
    /// <remarks>
    /// The entity with the specified ID must exist.
    /// The authenticating user must have the <i>Read</i> privilege for the entity.
    /// </remarks>
    [Route("/api/v2/projects/{ProjectId}/sendemail/{EntityCode}/{Id}", "POST",
        Summary = "Sends the entity by email",
        Notes =
              "The entity with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for the entity. ")]
    public class SendEntityByIdPostRequest : IIdentifiableDto, IRequestDto, IProjectSpecificDto, IEntityCodeSpecificDto, IReturnVoid
    {
        /// <summary>
        /// The ID of the project that contains the entity
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the entity", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The entity code of the entity
        /// </summary>
        [ApiMember(Name = "EntityCode", Description = "The entity code of the entity", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string EntityCode { get; set; }

        /// <summary>
        /// The ID of the entity
        /// </summary>
        [ApiMember(Name = "Id", DataType = "int", Description = "The ID of the entity", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The IDs of the users who should get the item details via email
        /// </summary>
        [Description("The IDs of the users who should get the item details via email")]
        public int[] UsersIds { get; set; }
    }
}
