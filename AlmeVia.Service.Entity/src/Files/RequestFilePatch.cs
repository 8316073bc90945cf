/*
 * Request DTO for a partial update of an attachment's Comments and Title. Each setter stores its
 * value in a private dictionary keyed by field, so the matching HasValue flag tells a field that
 * was never assigned from one explicitly set to null. A handler can check CommentsHasValue or
 * TitleHasValue before deciding whether to apply a value.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Files
{
	[Api("Files Service")]
	[Route("/api/v1/projects/{ProjectId}/{EntityCode}/{EntityId}/files/{Id}", "PATCH", Summary = "Updates the specified fields of an attachment",
		Notes =
			"The authenticating user must have the <i>Update</i> privilege for the entity (<i>Defects</i>, <i>Tests</i> and so on) that contains the attachment.")]
	public class RequestFilePatch :
		IProjectSpecificDto,
		IEmbeddedDto,
		IEntityCodeSpecificDto,
		IReturn<ResponseFileSingle>,
		IIdentifiableDto,
		IRequestDto
	{
		/// <summary>
		/// The dictionary starts empty, so both HasValue flags are false until the matching setter
		/// runs, even when the value assigned is null.
		/// </summary>
		readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

		/// <summary>
		/// The enum is private, so only the two properties of this class can add entries to the
		/// dictionary.
		/// </summary>
		private enum FieldsEnum
		{
			Comments,
			Title
		};

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "EntityId", Description = "The ID of the item that has the attachment", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int EntityId { get; set; }

		[ApiMember(Name = "EntityCode", Description = "The type of the item that has the attachment", ParameterType = "path", DataType = "string", IsRequired = true)]
		public string EntityCode { get; set; }

		[ApiMember(Name = "Id", Description = "The ID of the attachment that has the fields you need to update", ParameterType = "path", DataType = "string", IsRequired = true)]
		public int Id { get; set; }

		IDictionary<FieldsEnum, object> Patch => _patchList;

		[Description("The comments on the attachment (can include HTML markup)")]
		public String Comments
		{
			get
			{
				object value;
				// The getter returns null both when Comments was never set and when it was set to
				// null; only CommentsHasValue separates these two cases.
				return Patch.TryGetValue(FieldsEnum.Comments, out value) ? (String) value : null;
			}
			// The indexer adds or overwrites, so assigning twice keeps only the last value, and
			// assigning null still records the key.
			set { Patch[FieldsEnum.Comments] = value; }
		}

		/// <summary>
		/// IgnoreDataMember keeps this computed flag out of the serialized payload, so clients
		/// cannot send or receive it as a field.
		/// </summary>
		[IgnoreDataMember]
		public Boolean CommentsHasValue => Patch.ContainsKey(FieldsEnum.Comments);

		[Description("The user-friendly name (title) of the attachment")]
		public String Title
		{
			get
			{
				object value;
				// Same lookup as Comments: a missing key and a stored null both yield null, and
				// TitleHasValue tells them apart.
				return Patch.TryGetValue(FieldsEnum.Title, out value) ? (String) value : null;
			}
			set { Patch[FieldsEnum.Title] = value; }
		}

		[IgnoreDataMember]
		public Boolean TitleHasValue => Patch.ContainsKey(FieldsEnum.Title);
	}
}
