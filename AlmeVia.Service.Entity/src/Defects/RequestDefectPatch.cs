using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Defects
{
	/// <summary>
	/// The resource for updating a single defect
	/// </summary>
	/// <remarks>
	/// The defect with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for
	/// <i>Defects</i>. 
    /// </remarks>
	[Api(Description = "Defect Service")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	[Route("/api/v1/projects/{ProjectId}/defects/{Id}", "PATCH", Summary = "Updates the specified fields of a defect", Notes = "The defect with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Defects</i>. ")]
	public class RequestDefectPatch : IIdentifiableDto, IRequestDefectWrite, ICustomFieldsDto, IRequestDto, IReturn<ResponseSingleDefect>
	{
		/// <summary>
		/// The ID of the project containing the defect.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the defect", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The unique ID of the defect to patch.
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the defect that has the fields you need to update", ParameterType = "path", DataType = "int", IsRequired = true, Verb = "PATCH")]
		public int Id { get; set; }

		/// <summary>
		/// Keys that record which fields the client has explicitly set. Only their identity
		/// matters: they are never serialized, so reordering or adding members does not change the
		/// wire format. Each patchable property needs its own member here, or it would share
		/// another field's slot.
		/// </summary>
		private enum FieldsEnum 
		{
			ActHrs,
			ActualResults,
			AssigneeUserId,
			Description,
			EstHrs,
			EstHrsRemaining,
			ExpectedResults,
			FolderId,
			FunctionalAreaCode,
			ActStart,
			ActFinish,
			EstStart,
			EstFinish,
			HowFoundCode,
			IssueCode,
			ModuleCode,
			ResolutionCode,
			PctComplete,
			PriorityCode,
			Resolution,
			SeverityCode,
			SoftwareVersionCode,
			Status,
			StepsToRepro,
			Title,
			OriginalId,
			OwnerUserId
		}

		/// <summary>
		/// Holds only the fields that have been set, keyed by field. An absent key means "leave
		/// this field unchanged", which is different from a key holding null, 0 or
		/// DateTime.MinValue. That difference is the point of a partial update. The dictionary is
		/// created once and never replaced, so the HasValue checks always look at the same record.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();
		/// <summary>
		/// All accessors go through this property, so a setter and its HasValue check always agree
		/// on the key they use.
		/// </summary>
		private IDictionary<FieldsEnum, object> Patch { get { return _patchList; } }

		/// <summary>
		/// The defect title (subject). Cannot be empty.
		/// </summary>
		[Description("The defect title (subject). Cannot be empty")]
		public string Title 
		{
			get
			{
				object obj;
				// TryGetValue leaves the field unmarked when it is read. Reading a property never
				// makes it look explicitly set.
				if (Patch.TryGetValue(FieldsEnum.Title, out obj))
				{
					// The cast cannot fail. The only writer for this key is the string setter
					// below, so the stored object is always a string or null.
					return (string)obj;
				}
				// Null is returned both when Title was never set and when it was set to null.
				// Callers that need to tell these apart must check TitleHasValue.
				return null;
			}
			// The indexer adds or overwrites the entry. Setting the field twice keeps the last
			// value, and assigning null still marks it as set, so an explicit null can reach the
			// handler.
			set { Patch[FieldsEnum.Title] = value; }
		}

		/// <summary>
		/// To check if the <code>Title</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool TitleHasValue
		{
			// This is true as soon as the setter has run, whatever the value. For example, Title =
			// "" makes it true, while an untouched Title leaves it false.
			get { return Patch.ContainsKey(FieldsEnum.Title); }
		}

		/// <summary>
		/// The defect status based on a choice list. Cannot be empty.
		/// </summary>
		[Description("The defect status based on a choice list. Cannot be empty")]
		public string Status 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.Status, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.Status] = value; }
		}

		/// <summary>
		/// To check if the <code>Status</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool StatusHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Status); }
		}

		/// <summary>
		/// Actual hours spent fixing the defect.
		/// </summary>
		[Description("Actual hours spent fixing the defect")]
		public decimal ActHrs 
		{
			get
			{
				object obj;
				// The stored object is a boxed decimal, written only by the decimal setter.
				// Unboxing to any other type would throw, so the key and the cast type must stay
				// paired.
				if (Patch.TryGetValue(FieldsEnum.ActHrs, out obj))
				{
					return (decimal)obj;
				}
				// For a field that was never set, 0 comes back. A patch that sets ActHrs = 0 gives
				// the same value, so only ActHrsHasValue separates "clear to zero" from "leave
				// unchanged".
				return default(decimal);
			}
			// Even 0 is stored as an entry. This lets a patch reset the hours to zero.
			set { Patch[FieldsEnum.ActHrs] = value; }
		}

		/// <summary>
		/// To check if the <code>ActHrs</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ActHrsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ActHrs); }
		}

		/// <summary>
		/// Actual outcome of the actions performed when the defect was found. Can include HTML markup.
		/// </summary>
		[Description("Actual outcome of the actions performed when the defect was found. Can include HTML markup")]
		public string ActualResults 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.ActualResults, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.ActualResults] = value; }
		}

		/// <summary>
		/// To check if the <code>ActualResults</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ActualResultsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ActualResults); }
		}

		/// <summary>
		/// The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone.
		/// </summary>
		[Description("The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone")]
		public int AssigneeUserId 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.AssigneeUserId, out obj))
				{
					// The entry is written only by the int setter, so this unboxing matches.
					return (int)obj;
				}
				// For an unset field, 0 comes back. The documented meaning of 0 is "not assigned",
				// so callers must check AssigneeUserIdHasValue before treating 0 as a request to
				// unassign.
				return default(int);
			}
			// Assigning 0 is recorded like any other value. This is what allows a patch to clear
			// the assignee.
			set { Patch[FieldsEnum.AssigneeUserId] = value; }
		}

		/// <summary>
		/// To check if the <code>AssigneeUserId</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool AssigneeUserIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.AssigneeUserId); }
		}

		/// <summary>
		/// Long description of the defect. Can include HTML markup.
		/// </summary>
		[Description("Long description of the defect. Can include HTML markup")]
		public string Description 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.Description, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.Description] = value; }
		}

		/// <summary>
		/// To check if the <code>Description</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool DescriptionHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Description); }
		}

		/// <summary>
		/// Estimated hours to fix the defect.
		/// </summary>
		[Description("Estimated hours to fix the defect")]
		public decimal EstHrs 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.EstHrs, out obj))
				{
					return (decimal)obj;
				}
				return default(decimal);
			}
			set { Patch[FieldsEnum.EstHrs] = value; }
		}

		/// <summary>
		/// To check if the <code>EstHrs</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool EstHrsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.EstHrs); }
		}

		/// <summary>
		/// Estimated remaining hours for defect fixing.
		/// </summary>
		[Description("Estimated remaining hours for defect fixing")]
		public decimal EstHrsRemaining 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.EstHrsRemaining, out obj))
				{
					return (decimal)obj;
				}
				return default(decimal);
			}
			set { Patch[FieldsEnum.EstHrsRemaining] = value; }
		}

		/// <summary>
		/// To check if the <code>EstHrsRemaining</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool EstHrsRemainingHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.EstHrsRemaining); }
		}

		/// <summary>
		/// Expected results of the software if it did not have this defect.
		/// </summary>
		[Description("Expected results of the software if it did not have this defect")]
		public string ExpectedResults 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.ExpectedResults, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.ExpectedResults] = value; }
		}

		/// <summary>
		/// To check if the <code>ExpectedResults</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ExpectedResultsHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ExpectedResults); }
		}

		/// <summary>
		/// The ID of the folder containing the defect, or 0 if the defect is not in any folder.
		/// </summary>
		[Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
		public int FolderId 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.FolderId, out obj))
				{
					// As with the assignee, 0 means "no folder". The entry marks whether that 0
					// was requested or is just the default.
					return (int)obj;
				}
				// For a field that was never set, 0 comes back. Check FolderIdHasValue before
				// moving the defect out of its folder.
				return default(int);
			}
			set { Patch[FieldsEnum.FolderId] = value; }
		}

		/// <summary>
		/// To check if the <code>FolderId</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool FolderIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.FolderId); }
		}

		/// <summary>
		/// The functional area where the defect was found. This value is based on a choice list.
		/// </summary>
		[Description("The functional area where the defect was found. This value is based on a choice list")]
		public string FunctionalAreaCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.FunctionalAreaCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.FunctionalAreaCode] = value; }
		}

		/// <summary>
		/// To check if the <code>FunctionalAreaCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool FunctionalAreaCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.FunctionalAreaCode); }
		}

		/// <summary>
		/// Actual start date for defect fixing.
		/// </summary>
		[Description("Actual start date for defect fixing")]
		public DateTime ActStart 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.ActStart, out obj))
				{
					// The entry holds a boxed DateTime written only by the setter below.
					return (DateTime)obj;
				}
				// For an unset field, DateTime.MinValue comes back. It cannot be told apart from
				// an explicit MinValue without ActStartHasValue.
				return default(DateTime);
			}
			// Whatever DateTime the caller supplies is stored as it is; this class does not
			// convert its Kind or check its range.
			set { Patch[FieldsEnum.ActStart] = value; }
		}

		/// <summary>
		/// To check if the <code>ActStart</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ActStartHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ActStart); }
		}

		/// <summary>
		/// Actual date when the defect was fixed.
		/// </summary>
		[Description("Actual date when the defect was fixed")]
		public DateTime ActFinish 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.ActFinish, out obj))
				{
					return (DateTime)obj;
				}
				return default(DateTime);
			}
			set { Patch[FieldsEnum.ActFinish] = value; }
		}

		/// <summary>
		/// To check if the <code>ActFinish</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ActFinishHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ActFinish); }
		}

		/// <summary>
		/// Estimated start date for working on the defect.
		/// </summary>
		[Description("Estimated start date for working on the defect")]
		public DateTime EstStart 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.EstStart, out obj))
				{
					return (DateTime)obj;
				}
				return default(DateTime);
			}
			set { Patch[FieldsEnum.EstStart] = value; }
		}

		/// <summary>
		/// To check if the <code>EstStart</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool EstStartHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.EstStart); }
		}

		/// <summary>
		/// Estimated finish date for defect fixing.
		/// </summary>
		[Description("Estimated finish date for defect fixing")]
		public DateTime EstFinish 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.EstFinish, out obj))
				{
					return (DateTime)obj;
				}
				return default(DateTime);
			}
			set { Patch[FieldsEnum.EstFinish] = value; }
		}

		/// <summary>
		/// To check if the <code>EstFinish</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool EstFinishHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.EstFinish); }
		}

		/// <summary>
		/// How the defect was found. This value is based on a choice list.
		/// </summary>
		[Description("How the defect was found. This value is based on a choice list")]
		public string HowFoundCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.HowFoundCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.HowFoundCode] = value; }
		}

		/// <summary>
		/// To check if the <code>HowFoundCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool HowFoundCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.HowFoundCode); }
		}

		/// <summary>
		/// The defect type based on a choice list.
		/// </summary>
		[Description("The defect type based on a choice list")]
		public string IssueCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.IssueCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.IssueCode] = value; }
		}

		/// <summary>
		/// To check if the <code>IssueCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool IssueCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.IssueCode); }
		}

		/// <summary>
		/// The module where the defect was found. This value is based on a choice list.
		/// </summary>
		[Description("The module where the defect was found. This value is based on a choice list")]
		public string ModuleCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.ModuleCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.ModuleCode] = value; }
		}

		/// <summary>
		/// To check if the <code>ModuleCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ModuleCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ModuleCode); }
		}

		/// <summary>
		/// The defect's resolution status based on a choice list.
		/// </summary>
		[Description("The defect's resolution status based on a choice list")]
		public string ResolutionCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.ResolutionCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.ResolutionCode] = value; }
		}

		/// <summary>
		/// To check if the <code>ResolutionCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ResolutionCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.ResolutionCode); }
		}

		/// <summary>
		/// Percentage complete of defect fixing.
		/// </summary>
		[Description("Percentage complete of defect fixing")]
		public int PctComplete 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.PctComplete, out obj))
				{
					// Only the int setter writes this key. No range is enforced here, so a value
					// outside 0–100 is stored as given.
					return (int)obj;
				}
				// For an unset field, 0 comes back. A patch that explicitly sets 0% complete is
				// detected only through PctCompleteHasValue.
				return default(int);
			}
			set { Patch[FieldsEnum.PctComplete] = value; }
		}

		/// <summary>
		/// To check if the <code>PctComplete</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool PctCompleteHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.PctComplete); }
		}

		/// <summary>
		/// The defect priority.
		/// </summary>
		[Description("The defect priority")]
		public string PriorityCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.PriorityCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.PriorityCode] = value; }
		}

		/// <summary>
		/// To check if the <code>PriorityCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool PriorityCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.PriorityCode); }
		}

		/// <summary>
		/// The defect's resolution details. Can include HTML markup.
		/// </summary>
		[Description("The defect's resolution details. Can include HTML markup")]
		public string Resolution 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.Resolution, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.Resolution] = value; }
		}

		/// <summary>
		/// To check if the <code>Resolution</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool ResolutionHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Resolution); }
		}

		/// <summary>
		/// The defect severity based on a choice list.
		/// </summary>
		[Description("The defect severity based on a choice list")]
		public string SeverityCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.SeverityCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.SeverityCode] = value; }
		}

		/// <summary>
		/// To check if the <code>SeverityCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool SeverityCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.SeverityCode); }
		}

		/// <summary>
		/// The project version that the defect affects. This value is based on a choice list.
		/// </summary>
		[Description("The project version that the defect affects. This value is based on a choice list")]
		public string SoftwareVersionCode 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.SoftwareVersionCode, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.SoftwareVersionCode] = value; }
		}

		/// <summary>
		/// To check if the <code>SoftwareVersionCode</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool SoftwareVersionCodeHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.SoftwareVersionCode); }
		}

		/// <summary>
		/// Steps to reproduce the defect. Can include HTML markup.
		/// </summary>
		[Description("Steps to reproduce the defect. Can include HTML markup")]
		public string StepsToRepro 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.StepsToRepro, out obj))
				{
					return (string)obj;
				}
				return null;
			}
			set { Patch[FieldsEnum.StepsToRepro] = value; }
		}

		/// <summary>
		/// To check if the <code>StepsToRepro</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool StepsToReproHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.StepsToRepro); }
		}

		/// <summary>
		/// For importing: to retain the original key that was imported.
		/// </summary>
		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.OriginalId, out obj))
				{
					// The entry is written only by the int setter, so this unboxing matches.
					return (int)obj;
				}
				// For an unset field, 0 comes back. OriginalIdHasValue shows whether an import
				// supplied the key.
				return default(int);
			}
			set { Patch[FieldsEnum.OriginalId] = value; }
		}

		/// <summary>
		/// To check if the <code>OriginalId</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool OriginalIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.OriginalId); }
		}

		/// <summary>
		/// The ID of the user who owns the defect.
		/// </summary>
		[Description("The ID of the user who owns the defect")]
		public int OwnerUserId 
		{
			get
			{
				object obj;
				if (Patch.TryGetValue(FieldsEnum.OwnerUserId, out obj))
				{
					// The entry is written only by the int setter, so this unboxing matches.
					return (int)obj;
				}
				// For an unset field, 0 comes back. Callers should not treat this 0 as an owner
				// change unless OwnerUserIdHasValue is true.
				return default(int);
			}
			set { Patch[FieldsEnum.OwnerUserId] = value; }
		}

		/// <summary>
		/// To check if the <code>OwnerUserId</code> property has explicitly been set.
		/// </summary>
		[IgnoreDataMember]
		public bool OwnerUserIdHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.OwnerUserId); }
		}

		/// <summary>
		/// An array of objects that describe custom fields and their values.
		/// </summary>
		[Description("An array of objects that describe custom fields and their values")]
		[CustomFields]
		public IEnumerable<CustomField> CustomFields { get; set; }
	}
}
