/*
 * Request DTO for deleting one step from an exploratory test over DELETE. The three path segments
 * bind to ProjectId, Id and StepId. EntityCodeSpecificRequest tags it with
 * EntityCode.ExploratoryTest, and IRelatedTo<ExploratoryTestStep> ties it to the step entity.
 */
using System.Linq;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.TestStep
{
    [DataContract]
    [Api(Description = "ExploratoryTestStep service")]
    [Route(
        "/ui/projects/{ProjectId}/exploratorytests/{Id}/steps/{StepId}",
        "DELETE",
        Summary = "Delete teststep from exploratory test",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestStepDeleteRequest :
        IRequestDelete<int>,
        IRelatedTo<ExploratoryTestStep>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// Id is the exploratory test, not the step. For DELETE
        /// /ui/projects/3/exploratorytests/10/steps/4, Id is 10 and StepId is 4.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The step to remove. It must belong to the test named by Id within project ProjectId.
        /// </summary>
        [DataMember(Name = "StepId", IsRequired = true)]
        [ApiMember(Name = "StepId", ParameterType = "path", IsRequired = true)]
        public int StepId { get; set; }
    }
}
