using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestConfigurations
{
	[Api("Test Configuration Service")]
	[Route("/api/v2/projects/{ProjectId}/configurations/{Id}", "PATCH",
		Summary = "Updates the specified fields of a test configuration",
		Notes = "The test configuration with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
	public class RequestTestConfigurationPatchV2 : IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto, IRequestDto, IReturn<ResponseTestConfigurationSingle>
	{
		[ApiMember(Name="ProjectId", Description="The ID of the project that contains the test configuration", ParameterType="path", DataType="int", IsRequired=true)]
		public int ProjectId { get; set; }

		[ApiMember(Name="Id", Description="The ID of the test configuration that has the fields you need to update", ParameterType="path", DataType="int", IsRequired=true)]
		public int Id { get; set; }

		/// <summary>
		/// Not tracked in the patch dictionary, so null here can't show whether the client left
		/// custom fields out or sent null.
		/// </summary>
		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

		//Below is what we need to keep track of the fields and values that the client desires to update. This way
		//we can distinguish between a field they want to update to a null value, versus a field they simply didn't
		//want to specify. Although we could explore requiring the Request Builder to create a null entry in the 
		//dictionary itself for those places where people don't specify values, I think this new solution
		//gives the app developer more control - they have the option of whether or not to add a null value when
		//building the Patch request. This leaves room for future expansion of our API bindings for different
		//languages.

		//One nuance of this solution is that data type and verify nullability will not be explicitly checked - these
		//will need to be checked when the app tries to retrieve a specific field and tries to cast. This isn't a huge
		//problem, because typically if someone specifies a null value they won't always know the .NET type it ought to
		//be (nor do we even know - it might come out from the database as a different type than it ought to be in the .NET
		//system - such as a conversion from decimal.128 into .NET's decimal).

		private enum FieldsEnum
		{
 			/// <summary>
 			/// Each member is the dictionary key for the property of the same name; a new patchable
 			/// field needs a member here, a property and a HasValue flag.
 			/// </summary>
 			Title,
			FolderId,
			Description,
			IsActive,
			OwnerUserId,
			OriginalId,
			ImportId,
			IsCBT,
			OperatingSystem,
			Browser,
			Resolution
		}

		/// <summary>
		/// Every write to a field goes through this dictionary, so a key exists exactly when the
		/// client supplied that field, even when the supplied value was null.
		/// </summary>
		private IDictionary<FieldsEnum,object> Patch { get { return _patchList;} }

		/// <summary>
		/// Readonly and created once per request, so the set of supplied fields only grows while
		/// the request is being bound; nothing here removes a key.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum,object>();

		[Description("The title of the test configuration")]
		public string Title
		{
			// A missing key reads as null, the same as an explicit null, so use TitleHasValue to
			// tell the two apart.
			get { object value; return (Patch.TryGetValue(FieldsEnum.Title, out value) ? (string)value : default(string)); }
			set { Patch[FieldsEnum.Title] = value; }
		}
		/// <summary>
		/// Kept out of serialization so the flag is never sent or read as a field; it only reports
		/// whether Title was set.
		/// </summary>
		[IgnoreDataMember]
		public bool TitleHasValue { get { return _patchList.ContainsKey(FieldsEnum.Title); } }

		[Description("The ID of the folder to which the test configuration belongs")]
		public int? FolderId
		{
			// An absent FolderId reads as null, the same as an explicit null, so use FolderIdHasValue
			// to tell the two apart.
			get { object value; return (Patch.TryGetValue(FieldsEnum.FolderId, out value) ? (int?)value : default(int?)); }
			set { Patch[FieldsEnum.FolderId] = value; }
		}
		/// <summary>
		/// Check this before reading FolderId, since an absent field and an explicit null read the
		/// same.
		/// </summary>
		[IgnoreDataMember]
		public bool FolderIdHasValue { get { return _patchList.ContainsKey(FieldsEnum.FolderId); } }

		[Description("The test configuration description. Can include an HTML markup")]
		public string Description
		{
			get { object value; return (Patch.TryGetValue(FieldsEnum.Description, out value) ? (string)value : default(string)); }
			set { Patch[FieldsEnum.Description] = value; }
		}
		[IgnoreDataMember]
		public bool DescriptionHasValue { get { return _patchList.ContainsKey(FieldsEnum.Description); } }

		[Description("Is test configuration active or not")]
		public bool? IsActive
		{
			// An absent IsActive reads as null, the same as an explicit null, so use
			// IsActiveHasValue to tell the two apart.
			get { object value; return (Patch.TryGetValue(FieldsEnum.IsActive, out value) ? (bool?)value : default(bool?)); }
			set { Patch[FieldsEnum.IsActive] = value; }
		}
		[IgnoreDataMember]
		public bool IsActiveHasValue { get { return _patchList.ContainsKey(FieldsEnum.IsActive); } }

		[Description("The ID of the user who owns the test configuration")]
		public int OwnerUserId
		{
			// The property is a non-nullable int, so a client can't store null here; an absent
			// field reads as 0.
			get { object value; return (Patch.TryGetValue(FieldsEnum.OwnerUserId, out value) ? (int)value : default(int)); }
			set { Patch[FieldsEnum.OwnerUserId] = value; }
		}
		[IgnoreDataMember]
		public bool OwnerUserIdHasValue { get { return _patchList.ContainsKey(FieldsEnum.OwnerUserId); } }

		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId
		{
			get { object value; return (Patch.TryGetValue(FieldsEnum.OriginalId, out value) ? (int)value : default(int)); }
			set { Patch[FieldsEnum.OriginalId] = value; }
		}
		[IgnoreDataMember]
		public bool OriginalIdHasValue { get { return _patchList.ContainsKey(FieldsEnum.OriginalId); } }

		/// <summary>
		/// A stored value of 0 means not imported, which is also what an absent field reads as;
		/// only ImportIdHasValue tells them apart.
		/// </summary>
		[Description("The ID of the operation that imported the test configuration from an external file to the Test Library. If the test configuration was not imported, is 0")]
		public int ImportId
		{
			get { object value; return (Patch.TryGetValue(FieldsEnum.ImportId, out value) ? (int)value : default(int)); }
			set { Patch[FieldsEnum.ImportId] = value; }
		}
		[IgnoreDataMember]
		public bool ImportIdHasValue { get { return _patchList.ContainsKey(FieldsEnum.ImportId); } }

		[Description("Is CrossBrowserTesting")]
		public bool IsCBT
		{
			// The && short-circuits, so a missing key returns false without casting; a present key
			// holding null would throw on the unbox.
			get { object value; return (Patch.TryGetValue(FieldsEnum.IsCBT, out value) && (bool)value); }
			set { Patch[FieldsEnum.IsCBT] = value; }
		}
		[IgnoreDataMember]
		public bool IsCBTHasValue{ get { return _patchList.ContainsKey(FieldsEnum.IsCBT); } }

		[Description("Operating System")]
		public string OperatingSystem
		{
			get { object value; return (Patch.TryGetValue(FieldsEnum.OperatingSystem, out value) ? (string)value : default(string)); }
			set { Patch[FieldsEnum.OperatingSystem] = value; }
		}
		[IgnoreDataMember]
		public bool OperatingSystemHasValue { get { return _patchList.ContainsKey(FieldsEnum.OperatingSystem); } }

		[Description("Browser")]
		public string Browser
		{
			get { object value; return (Patch.TryGetValue(FieldsEnum.Browser, out value) ? (string)value : default(string)); }
			set { Patch[FieldsEnum.Browser] = value; }
		}
		[IgnoreDataMember]
		public bool BrowserHasValue { get { return _patchList.ContainsKey(FieldsEnum.Browser); } }

		[Description("Resolution")]
		public string Resolution
		{
			get { object value; return (Patch.TryGetValue(FieldsEnum.Resolution, out value) ? (string)value : default(string)); }
			set { Patch[FieldsEnum.Resolution] = value; }
		}
		[IgnoreDataMember]
		public bool ResolutionHasValue { get { return _patchList.ContainsKey(FieldsEnum.Resolution); } }
	}
}
