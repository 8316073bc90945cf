using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;

namespace AlmeVia.Service.Entity.TestSetItems
{
    /// <summary>
    /// Defines a service call, which patches the test set items
    /// </summary>
    [Api("TestSetItem Service")]
    [Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items", ApiVerb.Patch, Summary = "Updates the fields of test set items in the specified test set", Notes = "The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class RequestTestSetItemPatch : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Gets or sets the test set ID
        /// </summary>
        [ApiMember(Name="Id", Description = "The ID of the test set that contains the item with fields you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The project ID
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// A list of the test set items to add
        /// </summary>
        [Description("A list of the test set items to add")]
        public TestSetItemPatchEntity[] Items { get; set; }
    }

    /// <summary>
    /// One entry of a partial update of test set items. Each writable property stores into a
    /// private dictionary when it is set, so the service can tell a field the client sent from one
    /// it left out, even when the sent value equals the default.
    /// </summary>
    public class TestSetItemPatchEntity : IRequestTestSetItemWrite, IRequestDto
    {
        #region Private/Protected

        /// <summary>
        /// The keys of the patch dictionary, one per patchable field. Every new patchable property
        /// needs its own member here, or it would share a key and overwrite another field's value.
        /// </summary>
        private enum FieldsEnum
        {
            IsActive,
            IsStoppedOnFail,
            AssigneeUserId,
            DefaultHostId,
            Seq,
            TestSetItemParams
        }

        /// <summary>
        /// List of patching fields and their values
        /// </summary>
        IDictionary<FieldsEnum, object> Patch => _patchList;

        /// <summary>
        /// Holds the list of patching fields and their values
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        #endregion

        #region Public

        /// <summary>
        /// The ID of the test to which the test set item corresponds
        /// </summary>
        [Description("The ID of the test to which the test set item corresponds")]
        [IgnoreDataMember]
        public int TestId { get; set; }

        /// <summary>
        /// Specifies whether the test set item is enabled (active)
        /// </summary>
        [Description("Specifies whether the test set item is enabled (active)")]
        public bool? IsActive
        {
            // A field that was never set reads as false, the same as an explicit false. Use
            // IsActiveHasValue to tell the two apart.
            get => (Patch.TryGetValue(FieldsEnum.IsActive, out var value)) ? (bool?) value : false;
            // Setting the property marks the field as sent, whatever the value. A later set of the
            // same field replaces the stored value rather than adding a second entry.
            set => Patch[FieldsEnum.IsActive] = value;
        }
        /// <summary>
        /// Kept out of serialization so that clients neither see nor send the flag. It is true only
        /// after the setter ran, for example when the request body carried the field.
        /// </summary>
        [IgnoreDataMember]
        public bool IsActiveHasValue => Patch.ContainsKey(FieldsEnum.IsActive);

        /// <summary>
        /// Specifies whether the test set run will stop when the item fails
        /// </summary>
        [Description("Specifies whether the test set run will stop when the item fails")]
        public bool IsStoppedOnFail
        {
            // A field that was never sent reads as false. Check IsStoppedOnFailHasValue before
            // treating false as a requested change.
            get => (Patch.TryGetValue(FieldsEnum.IsStoppedOnFail, out var value)) && (bool) value;
            set => Patch[FieldsEnum.IsStoppedOnFail] = value;
        }
        [IgnoreDataMember]
        public bool IsStoppedOnFailHasValue => Patch.ContainsKey(FieldsEnum.IsStoppedOnFail);

        /// <summary>
        /// The ID of the user to whom the item is assigned
        /// </summary>
        [Description("The ID of the user to whom the item is assigned")]
        public int AssigneeUserId
        {
            // A field that was never sent reads as 0, so 0 is ambiguous here.
            // AssigneeUserIdHasValue tells whether the client actually sent 0.
            get => (Patch.TryGetValue(FieldsEnum.AssigneeUserId, out var value)) ? (int) value : 0;
            set => Patch[FieldsEnum.AssigneeUserId] = value;
        }
        [IgnoreDataMember]
        public bool AssigneeUserIdHasValue => Patch.ContainsKey(FieldsEnum.AssigneeUserId);

        /// <summary>
        /// The ID of the host to which the item is assigned
        /// </summary>
        [Description("The ID of the host to which the item is assigned")]
        public int DefaultHostId
        {
            // A field that was never sent reads as 0. Use DefaultHostIdHasValue to know whether 0
            // was requested.
            get => (Patch.TryGetValue(FieldsEnum.DefaultHostId, out var value)) ? (int) value : 0;
            set => Patch[FieldsEnum.DefaultHostId] = value;
        }
        [IgnoreDataMember]
        public bool DefaultHostIdHasValue => Patch.ContainsKey(FieldsEnum.DefaultHostId);

        /// <summary>
        /// The ordinal number of the item in the test set
        /// </summary>
        [Description("The ordinal number of the item in the test set")]
        public int Seq 
        {
            // A field that was never sent reads as 0. SeqHasValue separates a requested position
            // of 0 from an untouched one.
            get => (Patch.TryGetValue(FieldsEnum.Seq, out var value)) ? (int) value : 0;
            set => Patch[FieldsEnum.Seq] = value;
        }
        [IgnoreDataMember]
        public bool SeqHasValue => Patch.ContainsKey(FieldsEnum.Seq);


        /// <summary>
        /// Represents a dictionary of parameter's values accessed by names
        /// </summary>
        [Description("Represents a dictionary of parameter's values accessed by names")]
        public TestParamsDto[] TestSetItemParams
        {
            // A field that was never sent reads as null. A client may also send null explicitly,
            // and then TestSetItemParamsHasValue is true while the value is null.
            get => (Patch.TryGetValue(FieldsEnum.TestSetItemParams, out var value)) ? (TestParamsDto[]) value : null;
            set => Patch[FieldsEnum.TestSetItemParams] = value;
        }
        /// <summary>
        /// True once the setter has run, even when it stored null or an empty array.
        /// </summary>
        [IgnoreDataMember]
        public bool TestSetItemParamsHasValue => Patch.ContainsKey(FieldsEnum.TestSetItemParams);
        #endregion
    }
}
