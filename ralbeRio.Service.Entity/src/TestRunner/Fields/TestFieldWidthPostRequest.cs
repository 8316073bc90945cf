/*
 * Defines the POST contract at /projects/{ProjectId}/testrunner/fieldswidths, which sends a list
 * of TestFieldWidthItem entries for one project; IReturnVoid marks it as returning no response
 * body.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/testrunner/fieldswidths", "POST", Summary = "Returns width of fields", Notes = "The project with the specified ID must exist.")]
    public class TestFieldWidthPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Not marked IsRequired, so a body without Fields leaves this property null.
        /// </summary>
        [DataMember(Name = "Fields")]
        [Description("An array of fields")]
        public List<TestFieldWidthItem> Fields { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }
    }
}
