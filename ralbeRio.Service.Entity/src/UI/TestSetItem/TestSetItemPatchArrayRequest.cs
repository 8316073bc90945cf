/*
 * Describes a PATCH request that updates several items of one test set at once. The route supplies
 * ProjectId and Id, and the body carries an Items array of TestSetItemPatchItem entries. Each
 * entry names its item by Id and leaves most fields nullable, so a field left out reads as null.
 * The request declares TestSetItemResponseSingle as its return type through IReturn.
 */
namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/items", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetItemPatchArrayRequest : IRequestPatch<int>, IReturn<TestSetItemResponseSingle>, IRelatedTo<TestSetItem>, ISequentialDto
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Not marked required; when the body omits it, the array is null rather than empty.
        /// </summary>
        [DataMember(Name = "Items")]
        public TestSetItemPatchItem[] Items { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    public class TestSetItemPatchItem : IRequestDto
    {
        [DataMember(Name = "TestId")]
        public int? TestId { get; set; }

        /// <summary>
        /// Non-nullable, unlike the optional fields around it, so it reads 0 when the body leaves
        /// it out. It is a separate value from the route's Id.
        /// </summary>
        [DataMember(Name = "TestSetId")]
        public int TestSetId { get; set; }

        [DataMember(Name = "IsTestSetItemActive")]
        public bool? IsTestSetItemActive { get; set; }

        [DataMember(Name = "IsStoppedOnFail")]
        public bool? IsStoppedOnFail { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int? AssigneeUserId { get; set; }

        [DataMember(Name = "DefaultHostId")]
        public int? DefaultHostId { get; set; }

        [DataMember(Name = "Seq")]
        public int? Seq { get; set; }

        /// <summary>
        /// The only member of an entry marked required; every other entry field may be left out.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Null when omitted, which is a different state from an empty map that is actually sent.
        /// </summary>
        [DataMember(Name = "TestParams")]
        [System.ComponentModel.Description("Represents a dictionary of parameter's values accessed by names")]
        public Dictionary<string, string> TestParams { get; set; }
    }
}
