/*
 * Describes the PATCH call for the test set item at position Seq, which changes only the fields
 * the caller supplied. Each writable field's setter stores its value in a private dictionary keyed
 * by FieldsEnum. The matching HasValue property reports whether that key exists, so the handler
 * can tell a field that was left out from one set to its default. Getters read back from the same
 * dictionary and return a fallback when the key is missing. TestId is a plain property that is
 * never recorded and is excluded from serialization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;

namespace AlmeVia.Service.Entity.TestSetItems
{
	/* Request DTO */
	[Api("TestSetItem Service")]
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items/{Seq}", "PATCH",
		Summary = "Updates the fields of a test set item specified by its position in a test set",
		Notes =
@"The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemBySeqPatch : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestSetItemSingle>, IRequestTestSetItemWrite
	{
		/* Maintains the list of modified (patched) fields */
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

		/// <summary>
		/// Private alias of _patchList used by every accessor. The dictionary is created once per
		/// request object and is never replaced.
		/// </summary>
		private IDictionary<FieldsEnum, object> Patch
		{
			get { return _patchList; }
		}

		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test that contains the item that has the fields you need to update", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test sets", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Seq", Description = "The ordinal number of the test set item that has the fields you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }

		[IgnoreDataMember]
		[Description("The ID of the test to which the test set item corresponds")]
		public int TestId { get; set; }

		[Description("Specifies whether the test set item is enabled (active)")]
		public bool? IsActive
		{
			get {
				object value;
				// A missing key gives false, not null, so read IsActiveHasValue to tell "not sent"
				// from "false". A stored null comes back as null.
				return Patch.TryGetValue(FieldsEnum.IsActive, out value) ? (bool?)value : false;
			}
			// Setting a field twice overwrites its entry, so the last value wins and HasValue
			// stays true.
			set { Patch[FieldsEnum.IsActive] = value; }
		}

		[IgnoreDataMember]
		public bool IsActiveHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.IsActive); }
		}

		[Description("Specifies whether the test set run will stop when the item fails")]
		public bool IsStoppedOnFail
		{
			get {
				object value;
				// The && short-circuits: with no entry the result is false and no cast runs. The
				// cast holds because the only writer, the setter, stores a bool.
				return Patch.TryGetValue(FieldsEnum.IsStoppedOnFail, out value) && (bool)value;
			}
			set { Patch[FieldsEnum.IsStoppedOnFail] = value; }
		}

		[IgnoreDataMember]
		public bool IsStoppedOnFailHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.IsStoppedOnFail); }
		}

		[Description("The ID of the user to whom the item is assigned")]
		public int AssigneeUserId
		{
			get {
				object value;
				// Yields 0 when the field was not set, the same as an explicit 0. Use
				// AssigneeUserIdHasValue to tell the two apart.
				return Patch.TryGetValue(FieldsEnum.AssigneeUserId, out value) ? (int)value : default(int);
			}
			set { Patch[FieldsEnum.AssigneeUserId] = value; }
		}

		[IgnoreDataMember]
		public bool AssigneeUserIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.AssigneeUserId); }
		}

		[Description("The ID of the host to which the item is assigned")]
		public int DefaultHostId
		{
			get {
				object value;
				return Patch.TryGetValue(FieldsEnum.DefaultHostId, out value) ? (int)value : default(int);
			}
			set { Patch[FieldsEnum.DefaultHostId] = value; }
		}

		[IgnoreDataMember]
		public bool DefaultHostIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.DefaultHostId); }
		}

		[Description("Represents a dictionary of parameter's values accessed by names")]
		public TestParamsDto[] TestSetItemParams
		{
			get {
				object value;
				// Yields null when the field was not set. A stored array is returned as the same
				// reference.
				return Patch.TryGetValue(FieldsEnum.TestSetItemParams, out value) ? (TestParamsDto[])value : default(TestParamsDto[]);
			}
			set { Patch[FieldsEnum.TestSetItemParams] = value; }
		}

		[IgnoreDataMember]
		public bool TestSetItemParamsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.TestSetItemParams); }
		}

		/// <summary>
		/// Keys of _patchList. The enum is private, so only this class's accessors can read or
		/// write entries.
		/// </summary>
		private enum FieldsEnum
		{
			TestId,
			IsActive,
			IsStoppedOnFail,
			AssigneeUserId,
			DefaultHostId,
			TestSetItemParams
		}
	}
}
