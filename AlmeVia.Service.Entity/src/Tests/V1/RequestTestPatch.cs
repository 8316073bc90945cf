/*
 * Carries a partial update for one test. Each tracked field's setter writes into a private
 * dictionary keyed by a private enum, so the dictionary's keys record which fields the request
 * supplied. Getters read back the stored value, or a default when the key is absent. Each
 * XxxHasValue property reports whether the key is present, which tells an omitted field apart from
 * one set to null, false or zero. CustomFields, ProjectId and Id are plain properties outside this
 * tracking, and the PATCH route binds ProjectId and Id from the path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Tests.V1
{
	#region Test

	[Route("/api/v1/projects/{ProjectId}/tests/{Id}", "PATCH", Summary = "Updates the specified fields of a test", Notes = "The test with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	[ExcludeFromSwagger]
	[Api("Test Service")]
	public class RequestTestPatch : IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseTestSingle>, IRequestDto
	{
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Id", Description = "The ID of the test that has the fields you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		[Description("The title of the test")]
		public string Title
		{
			get
			{
				object result;
				// The cast matches because only the typed setter stores this key, and an absent
				// key yields null.
				return Patch.TryGetValue(FieldsEnum.Title, out result) ? (string)result : null;
			}
			// Assigning null still adds the key, so TitleHasValue becomes true for an explicit
			// null.
			set { Patch[FieldsEnum.Title] = value; }
		}

		/// <summary>
		/// IgnoreDataMember keeps this flag out of the serialized payload; its value is derived
		/// from the dictionary, not sent by clients.
		/// </summary>
		[IgnoreDataMember]
		public bool TitleHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Title); }
		}
		
		[Description("The status of the test. Possible values are based on the choice list")]
		public string Status
		{
			get
			{
				object result;
				// Status is stored under the StatusCode key, the only place where a property name
				// and its key differ.
				return Patch.TryGetValue(FieldsEnum.StatusCode, out result) ? (string)result : null;
			}
			set { Patch[FieldsEnum.StatusCode] = value; }
		}

		[IgnoreDataMember]
		public bool StatusHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.StatusCode); }
		}
		
		[Description("Specifies whether the test is enabled (active)")]
		public bool Active
		{
			get
			{
				object result;
				// Short-circuits to false when the key is absent, so Active alone cannot tell an
				// omitted field from false; ActiveHasValue can.
				return Patch.TryGetValue(FieldsEnum.Active, out result) && (bool)result;
			}
			set { Patch[FieldsEnum.Active] = value; }
		}

		[IgnoreDataMember]
		public bool ActiveHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Active); }
		}
		
		[Description("The ID of the user to whom the test is assigned. 0 if the test is not assigned to anyone")]
		public int AssigneeUserId
		{
			get
			{
				object result;
				// Returns 0 when absent, the same value that means unassigned, so callers check
				// AssigneeUserIdHasValue to tell an omitted field from an explicit 0.
				return Patch.TryGetValue(FieldsEnum.AssigneeUserId, out result) ? (int)result : 0;
			}
			set { Patch[FieldsEnum.AssigneeUserId] = value; }
		}

		[IgnoreDataMember]
		public bool AssigneeUserIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.AssigneeUserId); }
		}
		
		/// <summary>
		/// This property has no HasValue flag and is not stored in the dictionary, so a null here
		/// is the only sign the field was left out.
		/// </summary>
		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }
		
		[Description("The test description. Can include an HTML markup")]
		public string Description
		{
			get
			{
				object result;
				return Patch.TryGetValue(FieldsEnum.Description, out result) ? (string)result : null;
			}
			set { Patch[FieldsEnum.Description] = value; }
		}

		[IgnoreDataMember]
		public bool DescriptionHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Description); }
		}
		
		[Description("Specifies how the test will run. Possible values are based on the choice list")]
		public string ExecutionType
		{
			get
			{
				object result;
				return Patch.TryGetValue(FieldsEnum.ExecutionType, out result) ? (string)result : null;
			}
			set { Patch[FieldsEnum.ExecutionType] = value; }
		}

		[IgnoreDataMember]
		public bool ExecutionTypeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ExecutionType); }
		}
		
		[Description("The ID of the folder to which the test belongs")]
		public int? FolderId
		{
			get
			{
				object result;
				// Although the property is nullable, an absent key yields 0 while a stored null
				// yields null; FolderIdHasValue separates omission from either value.
				return Patch.TryGetValue(FieldsEnum.FolderId, out result) ? (int?)result : 0;
			}
			set { Patch[FieldsEnum.FolderId] = value; }
		}

		[IgnoreDataMember]
		public bool FolderIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.FolderId); }
		}
		
		[Description("The ID of the user who owns the test")]
		public int OwnerUserId
		{
			get
			{
				object result;
				return Patch.TryGetValue(FieldsEnum.OwnerUserId, out result) ? (int)result : 0;
			}
			set { Patch[FieldsEnum.OwnerUserId] = value; }
		}

		[IgnoreDataMember]
		public bool OwnerUserIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.OwnerUserId); }
		}

		/// <summary>
		/// The field initializer creates the dictionary before any setter can run, so a
		/// deserializer assigning properties finds it ready. Because the field is readonly, the
		/// object keeps the same instance for its whole lifetime.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

		private IDictionary<FieldsEnum, object> Patch
		{
			get
			{
				return _patchList;
			}
		}

		[Description("Specifies the test priority. Possible values are based on the choice list")]
		public string Priority
		{
			get
			{
				object result;
				return Patch.TryGetValue(FieldsEnum.Priority, out result) ? (string)result : null;
			}
			set { Patch[FieldsEnum.Priority] = value; }
		}

		[IgnoreDataMember]
		public bool PriorityHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Priority); }
		}
		
		[Description("An array of objects that describe the test steps")]
		public RequestTestStep[] TestSteps
		{
			get
			{
				object result;
				// The getter returns the same array instance the setter stored, not a copy.
				return Patch.TryGetValue(FieldsEnum.TestSteps, out result) ? (RequestTestStep[])result : null;
			}
			set { Patch[FieldsEnum.TestSteps] = value; }
		}

		[IgnoreDataMember]
		public bool TestStepsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.TestSteps); }
		}
	
		[Description("Type of the test. Possible values are based on the choice list")]
		public string TestType
		{
			get
			{
				object result;
				return Patch.TryGetValue(FieldsEnum.TestType, out result) ? (string)result : null;
			}
			set { Patch[FieldsEnum.TestType] = value; }
		}

		[IgnoreDataMember]
		public bool TestTypeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.TestType); }
		}
		
		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId
		{
			get
			{
				object result;
				// 0 stands for both an absent key and an explicit 0, and OriginalIdHasValue tells
				// them apart.
				return Patch.TryGetValue(FieldsEnum.OriginalId, out result) ? (int)result : 0;
			}
			set { Patch[FieldsEnum.OriginalId] = value; }
		}

		[IgnoreDataMember]
		public bool OriginalIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.OriginalId); }
		}

		/// <summary>
		/// Private and used only as dictionary keys in this class. Adding a field therefore means
		/// adding a member here, a property that reads and writes it, and its HasValue flag; member
		/// order carries no meaning.
		/// </summary>
		private enum FieldsEnum
		{
			Active,
			OwnerUserId,
			AssigneeUserId,
			TestType,
			Description,
			Priority,
			FolderId,
			StatusCode,
			ExecutionType,
			Title,
			TestSteps,
			OriginalId
		}
	}
	#endregion
}
