/*
 * Carries a PATCH request that changes only the fields a client sends for one test, with ProjectId
 * and Id bound from the route path. Every patchable body field except CustomFields is stored in
 * one private dictionary keyed by a private enum. A setter call therefore both records the value
 * and marks the field as present, even when the value is null. Each XxxHasValue property reports
 * that presence, so the handler can tell an omitted field from one set to null or a default.
 * Getters return the stored value, or null, false or 0 when the field is absent.
 */
namespace AlmeVia.Service.Entity.Tests.V2
{
	using ZALNETIA.Common.Constants;
	using Common;
	using Common.Attributes;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Common.Interfaces;
	using ServiceStack.ServiceHost;

	// Request classes: PATCH
	[Api("Test Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{Id}", "PATCH", Summary = "Updates the specified fields of a test", Notes =
		"The test with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class RequestTestPatchV2 : IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseTestSingle>, IRequestDto
	{
		/// <summary>
		/// Created once per instance and never replaced. A key is added on the first set of its
		/// field and never removed, so a HasValue flag that becomes true stays true for the life of
		/// the request.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

		#region Supporting properties/methods

		/// <summary>
		/// Has one member per tracked field; StatusCode backs the Status property. CustomFields,
		/// ProjectId and Id have no member and are not tracked.
		/// </summary>
		private enum FieldsEnum
		{
			Active, OwnerUserId, AssigneeUserId, TestType, Description, Priority,
			FolderId, StatusCode, ExecutionType, Title, TestSteps, OriginalId, DefaultHostId
		}

		/// <summary>
		/// Returns the same dictionary instance on every read, and every getter, setter and
		/// HasValue check goes through it.
		/// </summary>
		private IDictionary<FieldsEnum, object> Patch => _patchList;

		#endregion

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Id", Description = "The ID of the test that has the fields you need to update",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		[Description("The title of the test")]
		public string Title
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.Title, out value) ? (string)value : null;
			}
			set { Patch[FieldsEnum.Title] = value; }
		}

		/// <summary>
		/// IgnoreDataMember keeps this flag out of serialization. Its value comes only from whether
		/// the Title setter has run.
		/// </summary>
		[IgnoreDataMember]
		public bool TitleHasValue => Patch.ContainsKey(FieldsEnum.Title);

		[Description("The status of the test. Possible values are based on the choice list")]
		public string Status
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.StatusCode, out value) ? (string)value : null;
			}
			set { Patch[FieldsEnum.StatusCode] = value; }
		}

		[IgnoreDataMember]
		public bool StatusHasValue => Patch.ContainsKey(FieldsEnum.StatusCode);

		[Description("Specifies whether the test is enabled (active)")]
		public bool Active
		{
			get
			{
				object value;
				// The && short-circuits, so the cast runs only when the key exists. An absent
				// field reads as false, the same as a stored false, so ActiveHasValue is needed to
				// tell them apart.
				return Patch.TryGetValue(FieldsEnum.Active, out value) && (bool)value;
			}
			set { Patch[FieldsEnum.Active] = value; }
		}

		[IgnoreDataMember]
		public bool ActiveHasValue => Patch.ContainsKey(FieldsEnum.Active);

		[Description("The ID of the user to whom the test is assigned. 0 if the test is not assigned to anyone")]
		public int AssigneeUserId
		{
			get
			{
				object value;
				// An absent field reads as 0, which the description treats as unassigned. An
				// explicit 0 is stored and flagged, so AssigneeUserIdHasValue separates "not sent"
				// from "set to unassigned".
				return Patch.TryGetValue(FieldsEnum.AssigneeUserId, out value) ? (int)value : 0;
			}
			set { Patch[FieldsEnum.AssigneeUserId] = value; }
		}

		[IgnoreDataMember]
		public bool AssigneeUserIdHasValue => Patch.ContainsKey(FieldsEnum.AssigneeUserId);

		/// <summary>
		/// A plain auto-property outside the dictionary, so it has no HasValue flag and an omitted
		/// value reads as null.
		/// </summary>
		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

		[Description("The test description. Can include an HTML markup")]
		public string Description
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.Description, out value) ? (string)value : null;
			}
			set { Patch[FieldsEnum.Description] = value; }
		}

		[IgnoreDataMember]
		public bool DescriptionHasValue => Patch.ContainsKey(FieldsEnum.Description);

		[Description("Specifies how the test will run. Possible values are based on the choice list")]
		public string ExecutionType
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.ExecutionType, out value) ? (string)value : null;
			}
			set { Patch[FieldsEnum.ExecutionType] = value; }
		}

		[IgnoreDataMember]
		public bool ExecutionTypeHasValue => Patch.ContainsKey(FieldsEnum.ExecutionType);

		[Description("The ID of the folder to which the test belongs")]
		public int? FolderId
		{
			get
			{
				object value;
				// Despite the nullable type, an absent key reads as 0, not null. A stored null
				// reads back as null, so a client that sends null for this field clears it.
				return Patch.TryGetValue(FieldsEnum.FolderId, out value) ? (int?)value : 0;
			}
			// The setter takes int?, so the stored object is either null or a boxed int, and the
			// getter's cast to int? succeeds for both.
			set { Patch[FieldsEnum.FolderId] = value; }
		}

		[IgnoreDataMember]
		public bool FolderIdHasValue => Patch.ContainsKey(FieldsEnum.FolderId);

		[Description("The ID of the user who owns the test")]
		public int OwnerUserId
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.OwnerUserId, out value) ? (int)value : 0;
			}
			set { Patch[FieldsEnum.OwnerUserId] = value; }
		}

		[IgnoreDataMember]
		public bool OwnerUserIdHasValue => Patch.ContainsKey(FieldsEnum.OwnerUserId);

		[Description("Specifies the test priority. Possible values are based on the choice list")]
		public string Priority
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.Priority, out value) ? (string)value : null;
			}
			set { Patch[FieldsEnum.Priority] = value; }
		}

		[IgnoreDataMember]
		public bool PriorityHasValue => Patch.ContainsKey(FieldsEnum.Priority);

		[Description("An array of objects that describe the test steps")]
		public RequestTestStep[] TestSteps
		{
			get
			{
				object value;
				// Returns the stored array reference itself. A stored empty array is present with
				// zero length, unlike the null returned when the field is absent.
				return Patch.TryGetValue(FieldsEnum.TestSteps, out value) ? (RequestTestStep[])value : null;
			}
			set { Patch[FieldsEnum.TestSteps] = value; }
		}

		[IgnoreDataMember]
		public bool TestStepsHasValue => Patch.ContainsKey(FieldsEnum.TestSteps);

		[Description("Type of the test. Possible values are based on the choice list")]
		public string TestType
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.TestType, out value) ? (string)value : null;
			}
			set { Patch[FieldsEnum.TestType] = value; }
		}

		[IgnoreDataMember]
		public bool TestTypeHasValue => Patch.ContainsKey(FieldsEnum.TestType);

		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId
		{
			get
			{
				object value;
				return Patch.TryGetValue(FieldsEnum.OriginalId, out value) ? (int)value : 0;
			}
			set { Patch[FieldsEnum.OriginalId] = value; }
		}

		[IgnoreDataMember]
		public bool OriginalIdHasValue => Patch.ContainsKey(FieldsEnum.OriginalId);

		[Description("The ID of the default host")]
		public int? DefaultHostId
		{
			get
			{
				object value;
				// Absent gives null, the same as a stored null; use DefaultHostIdHasValue to tell
				// them apart.
				return Patch.TryGetValue(FieldsEnum.DefaultHostId, out value) ? (int?)value : null;
			}
			set { Patch[FieldsEnum.DefaultHostId] = value; }
		}

		[IgnoreDataMember]
		public bool DefaultHostIdHasValue => Patch.ContainsKey(FieldsEnum.DefaultHostId);
	}
}
