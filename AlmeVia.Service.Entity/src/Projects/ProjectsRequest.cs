/*
 * Describes the GET request for the list of projects the caller can access, and the paged
 * collection returned. Unlike the other list requests it has no route variables, so Offset and
 * Limit from the query string are its only inputs. IReturn links it to ResponseProjectsCollection.
 */
using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Projects
{
    /// <summary>
    /// ApiAttribute and RouteAttribute are the full names of the Api and Route attributes used
    /// elsewhere, since C# lets the Attribute suffix be dropped.
    /// </summary>
    [ApiAttribute("Project Service")]
    [RouteAttribute("/api/v1/projects", "GET", Summary = "Returns the list of available projects", Notes = "Returns only the projects to which the user has access.")]
    public class RequestProjectsAll: IRequestAll, IReturn<ResponseProjectsCollection>
    {
        [ApiMember(Name = "Offset", Description = "The number of projects to skip before counting the returned projects", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of projects to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
    }
    public class ResponseProjectsCollection : CollectionResponseBase<ResponseProjectSingle>
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the project list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }
        [ApiMember(Name = "Results", Description = "An array of projects", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseProjectSingle[] Results { get; set; }
    }
}
