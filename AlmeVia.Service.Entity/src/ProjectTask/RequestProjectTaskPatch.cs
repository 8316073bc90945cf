using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.ProjectTask
{
	/// <summary>
	/// The definition for the <i>Partially update a agile task with the specified ID</i> REST API resource
	/// </summary>
	/// <remarks>
	/// Attribute description:
	/// The class definition includes the <i>Api</i>, <i>Route</i> attributes:
	/// <list type="bullet">
	/// <item><description>the <i>Api</i> attribute descibes the service</description></item>
	/// <item><description>the <i>Route</i> attribute describes the REST API resource route (which parameters should we
	/// send to the resource via URL), the accepted method (we can only accept
	/// <i>PATCH</i> HTML method for this resource) and a short description of
	/// the resource</description></item>
	/// </list>
	/// Because this is a service entity class, the <i>EntityCodeSpecificRequestAttribute</i> has been included
	/// to ensure that the related business command class is processed by an instance of the
	/// <i>ValidationRequestFilter</i> class corresponding to the specified entity type.
	/// <seealso cref="EntityCodeSpecificRequestAttribute" />.
	/// </remarks>
	[Api("ProjectTask Service")]
	[Route("/api/v2/projects/{ProjectId}/agiletasks/{Id}", "PATCH",
	    Summary = "Updates the specified fields of a agile task",
		Notes = "The agile task with the specified ID must exist. " +
                "The authenticating user must have the <i>Update</i> " +
                "privilege for <i>Agile Tasks</i>. ")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class RequestProjectTaskPatch : IRequestDto,
		IReturn<ResponseSingleProjectTask>,
		IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto,
		IRequestProjectTaskWrite
	{
		/// <summary>
		/// One member per patchable property, used only as a dictionary key. Adding a property to
		/// this request needs a new member here plus a getter, setter and HasValue property that
		/// all use that same member. If two properties share a member, setting either one
		/// overwrites the other and both report HasValue.
		/// </summary>
		private enum FieldsEnum
		{
			Title,
			PctComplete,
			EstHrs,
			ActualHrs,
			EstCost,
			ActualCost,
			RequestedBy,
			OwnerUserId,
			AssigneeUserId,
			PriorityCode,
			StatusCode,
			Grouping,
			SubGrouping,
			Keywords,
			SortOrder,
			Description,
			OriginalId,
			ImportId,
			FolderId,
			EstStart,
			EstFinish,
			ActStart,
			ActFinish,
			EstHrsRemaining,
			ActHrs,
		}
		/// <summary>
		/// Every property setter writes into this dictionary, and the presence of a key is the only
		/// record that the caller supplied that field. A field the request body never mentions has
		/// no entry, so the matching HasValue property is false and the update leaves that column
		/// alone. Writing a default or null value still adds the key, so a caller that sends
		/// "Description": null asks for the description to be cleared, not skipped.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList =
			new Dictionary<FieldsEnum, object>();

		/// <summary>
		/// Both getters and setters go through this property, so the backing store can be swapped
		/// in one place. Each request instance owns its own dictionary, so separate requests never
		/// share patch state.
		/// </summary>
		private IDictionary<FieldsEnum, object> Patch
		{
			get { return _patchList; }
		}

		// ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
		/// <summary>
		/// Gets or sets the ID of the project that contains the agile task.
		/// The authenticating user must have the <i>Update</i> privilege for
		/// <i>Agile Tasks</i>.
		/// </summary>
		[ApiMember(
			Name = "ProjectId",
			Description = "The ID of the project that contains the agile task",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		// ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
		/// <summary>
		/// Gets or sets the ID of the agile task that needs to be partially updated. Cannot be empty;
		/// must be a valid ID of an existing agile task, otherwise the client
		/// will error with a HTTP status code of 400 (Bad Request).
		/// </summary>
		[ApiMember(
			Name = "Id",
			Description = "The ID of the agile task that has the fields you need to update",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		// ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
		/// <summary>
		/// Gets or sets the list of custom fields for agile tasks.
		/// </summary>
		[Description("An array of objects that describe custom fields and their values")]
		[CustomFields]
		public IEnumerable<CustomField> CustomFields { get; set; }

		//***** TITLE *****
		/// <summary>
		/// Gets or sets the agile task title (subject). Must be at most 120 characters.
		/// The agile task title must not be the same as an existing folder.
		/// If it is not assigned to a folder and if its value is missing
		/// the title will default to a title with the format
		/// <i>{XX}-{number}: No title</i>, where <i>{XX} </i>is the location
		/// subtype abbreviation or type code.
		/// </summary>
		[Description("The agile task title (subject). Cannot be empty")]
		public string Title
		{
			// The getter cannot tell "not supplied" from "supplied as null". Callers that need
			// that difference must check TitleHasValue before reading this value.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.Title, out tmp))
				{
					return (string) tmp;
				}
				return null;
			}
			set
			{
				// Setting the same field twice keeps only the last value, and the key stays
				// present. Nothing removes a key, so once a field is marked as supplied it stays
				// that way for the life of the instance.
				Patch[FieldsEnum.Title] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="Title"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool TitleHasValue
		{
			get
			{
				// The HasValue properties are marked IgnoreDataMember so they are not serialized.
				// They report only what the caller supplied in this request and are never read
				// from the request body.
				return Patch.ContainsKey(FieldsEnum.Title);
			}
		}

		/// <summary>
		/// Gets or sets the percentage of the agile task completing. Must be between 0 and 100;
		/// must not be empty.
		/// </summary>
		[Description("Percentage of the agile task completing")]
		public int PctComplete
		{
			// When the field is absent this returns 0, which is also a valid percentage. A read of
			// 0 alone never means the caller sent 0; check PctCompleteHasValue first.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.PctComplete, out tmp))
				{
					// The unboxing cast matches the stored type only because the typed setter is
					// the only writer. Storing any other boxed type under this key, such as a
					// long, would make this cast throw InvalidCastException.
					return (int) tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.PctComplete] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="PctComplete"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool PctCompleteHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.PctComplete);
			}
		}

		/// <summary>
		/// Gets or sets the estimated hours required to finish the agile task. Must not be empty;
		/// cannot be a negative number.
		/// </summary>
		[Description("Estimated hours required to finish the agile task")]
		public decimal EstHrs
		{
			// Absent reads as 0, the same as an estimate of zero hours, so EstHrsHasValue decides
			// whether the value is applied.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.EstHrs, out tmp))
				{
					return (decimal) tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.EstHrs] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="EstHrs"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool EstHrsHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.EstHrs);
			}
		}

		/// <summary>
		/// Gets or sets the actual hours spent working on the agile task. This is a nullable value.
		/// Must not be a negative number.
		/// </summary>
		[Description("Actual hours spent working on the agile task")]
		public decimal? ActualHrs
		{
			// For nullable fields, a missing key and an explicit null both read as null. Only
			// ActualHrsHasValue separates "leave unchanged" from "clear the value".
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.ActualHrs, out tmp))
				{
					// Casting to decimal? accepts both a boxed decimal and a stored null, so an
					// explicit null sent by the caller does not throw here.
					return (decimal?) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.ActualHrs] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="ActualHrs"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool ActualHrsHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.ActualHrs);
			}
		}

		/// <summary>
		/// Gets or sets the estimated cost of working on the agile task. This is a nullable value.
		/// Must not be a negative number.
		/// </summary>
		[Description("The estimated cost of working on the agile task")]
		public decimal? EstCost
		{
			// Absent and null both read as null; EstCostHasValue separates "leave unchanged" from
			// "clear the cost".
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.EstCost, out tmp))
				{
					return (decimal?) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.EstCost] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="EstCost"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool EstCostHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.EstCost);
			}
		}

		/// <summary>
		/// Gets or sets the actual cost of working on the agile task This is a nullable value.
		/// Must not be a negative number.
		/// </summary>
		[Description("The actual cost of working on the agile task")]
		public decimal? ActualCost
		{
			// Absent and null both read as null; ActualCostHasValue separates "leave unchanged"
			// from "clear the cost".
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.ActualCost, out tmp))
				{
					return (decimal?) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.ActualCost] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="ActualCost"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool ActualCostHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.ActualCost);
			}
		}

		/// <summary>
		/// Gets or sets the name of the user who requested the agile task, in
		/// the Last name; First name format.
		/// </summary>
		[Description("The name of the user who requested the agile task, in the" +
		             " Last name, First name format")]
		public string RequestedBy
		{
			// An omitted requester and one sent as null both return null; RequestedByHasValue
			// tells the two cases apart.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.RequestedBy, out tmp))
				{
					return (string)tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.RequestedBy] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="RequestedBy"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool RequestedByHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.RequestedBy);
			}
		}

		/// <summary>
		/// Gets or sets the ID of the user who owns the agile task. Must be the ID of an
		/// existing user; cannot be empty. User who owns the agile task is not
		/// necessarily assigned to the task.
		/// </summary>
		[Description("The ID of the user who owns the agile task")]
		public int OwnerUserId
		{
			// An absent owner reads as 0, so validation of the owner ID has to be guarded by
			// OwnerUserIdHasValue. Otherwise an omitted owner would be checked as user 0.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.OwnerUserId, out tmp))
				{
					return (int)tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.OwnerUserId] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="OwnerUserId"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool OwnerUserIdHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.OwnerUserId);
			}
		}


		/// <summary>
		/// Gets or sets the ID of the user to whom the agile task is assigned.
		/// </summary>
		[Description("The ID of the user to whom the agile task is assigned")]
		public int AssigneeUserId
		{
			// As with the owner, an absent assignee and an assignee ID of 0 read the same; only
			// AssigneeUserIdHasValue tells them apart.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.AssigneeUserId, out tmp))
				{
					return (int)tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.AssigneeUserId] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="AssigneeUserId"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool AssigneeUserIdHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.AssigneeUserId);
			}
		}

		/// <summary>
		/// Gets or sets the priority of the agile task. Must be one of the business values
		/// codes for the <i>PRIORITY</i> category.
		/// </summary>
		[Description("The priority of the agile task")]
		public string PriorityCode
		{
			// Null comes back both when the priority is omitted and when it is sent as null.
			// Callers should check PriorityCodeHasValue before validating the code against the
			// PRIORITY category.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.PriorityCode, out tmp))
				{
					return (string)tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.PriorityCode] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="PriorityCode"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool PriorityCodeHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.PriorityCode);
			}
		}

		/// <summary>
		/// Gets or sets the status of the agile task. Must be one of the business values
		/// codes for the <i>AGILE TASK STATUS</i> category.
		/// </summary>
		[Description("The status of the agile task")]
		public string StatusCode
		{
			// Same as the priority: check StatusCodeHasValue before validating the code against
			// the status category.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.StatusCode, out tmp))
				{
					return (string)tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.StatusCode] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="StatusCode"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool StatusCodeHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.StatusCode);
			}
		}

		/// <summary>
		/// Gets or sets the mechanism for grouping tasks (EPIC/FEATURE, SWIMLANE).
		/// </summary>
		[Description("The mechanism of task grouping")]
		public string Grouping
		{
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.Grouping, out tmp))
				{
					return (string)tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.Grouping] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="Grouping"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool GroupingHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.Grouping);
			}
		}

		/// <summary>
		/// Gets or sets the mechanism for grouping tasks (PRODUCTION ISSUE, USER STORY).
		/// </summary>
		[Description("The mechanism of task grouping")]
		public string SubGrouping
		{
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.SubGrouping, out tmp))
				{
					return (string)tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.SubGrouping] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="SubGrouping"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool SubGroupingHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.SubGrouping);
			}
		}


		/// <summary>
		/// Gets or sets the space separated list of keywords used for searching the agile task,
		/// or this may be a simple value indicating a set of tags.
		/// </summary>
		[Description("The list of keywords for searching the agile task")]
		public string Keywords
		{
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.Keywords, out tmp))
				{
					return (string)tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.Keywords] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="Keywords"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool KeywordsHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.Keywords);
			}
		}

		/// <summary>
		/// Gets or sets the ordinal number of the agile task specified in the project.
		/// Used to set the order of a agile task within a project. This is a nullable value.
		/// </summary>
		[Description("The ordinal number of the agile task specified in the project")]
		public int? SortOrder
		{
			// An explicit null and a missing key both return null here; SortOrderHasValue says
			// whether the caller asked for the sort order to be cleared.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.SortOrder, out tmp))
				{
					return (int?) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.SortOrder] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="SortOrder"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool SortOrderHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.SortOrder);
			}
		}

		/// <summary>
		/// Gets or sets the description of the agile task. Can be any string; can be empty.
		/// </summary>
		[Description("The description of the agile task")]
		public string Description
		{
			// The description may be empty, so an empty string is a real value to store. Null is
			// returned both when the field was omitted and when it was sent as null.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.Description, out tmp))
				{
					return (string) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.Description] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="Description"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool DescriptionHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.Description);
			}
		}

		/// <summary>
		/// Gets or sets the original ID of the agile task as it was specified in the external file
		/// from which it was imported. This is a nullable value.
		/// </summary>
		[Description("The original ID of the agile task as it was specified in the external" +
		             " file from which it was imported")]
		public int? OriginalId
		{
			// An omitted value and an explicit null both read as null; OriginalIdHasValue tells
			// them apart.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.OriginalId, out tmp))
				{
					return (int?) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.OriginalId] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="OriginalId"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool OriginalIdHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.OriginalId);
			}
		}

		/// <summary>
		/// Gets or sets the ID of the operation that imported the agile task from an external file.
		/// Must be the ID of an existing import operation. This is a nullable value.
		/// </summary>
		[Description("The ID of the operation that imported the agile task from" +
		             " an external file")]
		public int? ImportId
		{
			// An omitted value and an explicit null both read as null. Any check that the import
			// operation exists should be guarded by ImportIdHasValue.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.ImportId, out tmp))
				{
					return (int?) tmp;
				}
				return null;
			}
			set
			{
				Patch[FieldsEnum.ImportId] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="ImportId"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool ImportIdHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.ImportId);
			}
		}

		/// <summary>
		/// Gets or sets the ID of the folder to which the agile task belongs. Must be the ID of
		/// an existing folder; cannot be empty.
		/// </summary>
		[Description("The ID of the folder to which the agile task belongs")]
		public int FolderId
		{
			// An absent folder reads as 0. Because the folder ID may not be empty when supplied,
			// callers should check FolderIdHasValue before treating 0 as a requested value.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.FolderId, out tmp))
				{
					return (int) tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.FolderId] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="FolderId"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool FolderIdHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.FolderId);
			}
		}

		/// <summary>
		/// Gets or sets the estimated date and time when working on the agile task starts.
		/// </summary>
		[Description("Estimated date and time when working on the agile task starts")]
		public DateTime EstStart
		{
			// Absent dates read as DateTime.MinValue, not null, because the property type is not
			// nullable. A caller cannot clear this date through the patch; they can only set it to
			// some value.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.EstStart, out tmp))
				{
					return (DateTime) tmp;
				}
				// MinValue is only the "not supplied" read value. Code should rely on
				// EstStartHasValue rather than comparing against MinValue.
				return DateTime.MinValue;
			}
			set
			{
				Patch[FieldsEnum.EstStart] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="EstStart"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool EstStartHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.EstStart);
			}
		}

		/// <summary>
		/// Gets or sets the estimated date and time when working on the agile task finishes.
		/// </summary>
		[Description("Estimated date and time when working on the agile task finishes")]
		public DateTime EstFinish
		{
			// Same rule as EstStart: an absent value reads as DateTime.MinValue, and
			// EstFinishHasValue is the real presence test.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.EstFinish, out tmp))
				{
					return (DateTime) tmp;
				}
				return DateTime.MinValue;
			}
			set
			{
				Patch[FieldsEnum.EstFinish] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="EstFinish"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool EstFinishHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.EstFinish);
			}
		}

		/// <summary>
		/// Gets or sets the actual date when working on the agile task starts.
		/// </summary>
		[Description("Actual date when working on the agile task starts")]
		public DateTime ActStart
		{
			// Same rule as the other date fields: absence reads as DateTime.MinValue, and
			// ActStartHasValue decides whether the value is applied.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.ActStart, out tmp))
				{
					return (DateTime) tmp;
				}
				return DateTime.MinValue;
			}
			set
			{
				Patch[FieldsEnum.ActStart] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="ActStart"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool ActStartHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.ActStart);
			}
		}

		/// <summary>
		/// Gets or sets the actual date when working on the agile task finishes.
		/// </summary>
		[Description("Actual date when working on the agile task finishes")]
		public DateTime ActFinish
		{
			// Absence reads as DateTime.MinValue; ActFinishHasValue decides whether the value is
			// applied.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.ActFinish, out tmp))
				{
					return (DateTime) tmp;
				}
				return DateTime.MinValue;
			}
			set
			{
				Patch[FieldsEnum.ActFinish] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="ActFinish"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool ActFinishHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.ActFinish);
			}
		}

		/// <summary>
		/// Gets or sets the estimated remaining hours for finishing the agile task.
		/// </summary>
		[Description("Estimated remaining hours for finishing the agile task")]
		public decimal EstHrsRemaining
		{
			// Absence reads as 0 hours remaining, which is indistinguishable from a supplied zero
			// without EstHrsRemainingHasValue.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.EstHrsRemaining, out tmp))
				{
					return (decimal) tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.EstHrsRemaining] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="EstHrsRemaining"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool EstHrsRemainingHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.EstHrsRemaining);
			}
		}

		/// <summary>
		/// Gets or sets the actual hours spent working on the agile task.
		/// </summary>
		[Description("Actual hours spent working on the agile task")]
		public decimal ActHrs
		{
			// Absence reads as 0. This field is kept separately from ActualHrs, which has its own
			// key, so setting one never marks the other as supplied.
			get
			{
				object tmp;
				if (Patch.TryGetValue(FieldsEnum.ActHrs, out tmp))
				{
					return (decimal) tmp;
				}
				return 0;
			}
			set
			{
				Patch[FieldsEnum.ActHrs] = value;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the value of <see cref="ActHrs"/> has been changed.
		/// </summary>
		[IgnoreDataMember]
		public bool ActHrsHasValue
		{
			get
			{
				return Patch.ContainsKey(FieldsEnum.ActHrs);
			}
		}
	}
}
