/*
 * Models the PATCH request for a release, where only the fields the client sends are changed. Each
 * field property reads and writes a private dictionary keyed by a private enum, so a setter call
 * both stores the value and marks that field as present. The matching HasValue property reports
 * that presence, which lets a handler tell an omitted field from one sent as 0, false or null.
 * Getters on an absent field return the type's default. CustomFields is a plain property outside
 * this tracking.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases service")]
    [Route("/api/v1/projects/{ProjectId}/releases/{Id}",
            "PATCH",
            Summary = "Updates the specified fields of a release",
            Notes = "The release with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Releases</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Releases)]
    public class RequestReleasePatch : RequestReleaseByIdBase, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseReleaseSingle>
    {
        /// <summary>
        /// Every field property goes through this read-only view of _patchList, which holds one
        /// entry per field that was set, with that property's value boxed as object.
        /// </summary>
        private IDictionary<FieldsEnum, object> Patch
        {
            get { return _patchList; }
        }

        [Description("The ID of the folder containing the release, or 0 if the release is not in any folder")]
        public int FolderId
        {
            get
            {
                object folderId;
                // Unboxes only when the key exists, and the cast matches the int that only this
                // setter stores. An absent FolderId reads as 0, the same as a sent 0, so handlers
                // must check FolderIdHasValue to tell the two apart.
                return Patch.TryGetValue(FieldsEnum.FolderId, out folderId) ? (int)folderId : 0;
            }
            set
            {
                // The indexer adds or overwrites the entry, so setting the field twice keeps the
                // last value under a single key. Entries are never removed.
                Patch[FieldsEnum.FolderId] = value;
            }
        }
        /// <summary>
        /// Keeps the presence flag out of the serialized data, so it is computed from the
        /// dictionary and never read from the request body.
        /// </summary>
        [IgnoreDataMember]
        public bool FolderIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.FolderId); }
        }

        [Description("The name of the release's parent")]
        public int ParentId
        {
            get
            {
                object parentId;
                return Patch.TryGetValue(FieldsEnum.ParentId, out parentId) ? (int)parentId : 0;
            }
            set
            {
                Patch[FieldsEnum.ParentId] = value;
            }
        }
        [IgnoreDataMember]
        public bool ParentIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.ParentId); }
        }

        [Description("The title of the release")]
        public string Title
        {
            get
            {
                object title;
                // A Title set to null is stored as an entry with a null value. TitleHasValue is
                // then true while Title reads null, which is how an explicit null differs from an
                // omitted title.
                return Patch.TryGetValue(FieldsEnum.Title, out title) ? (string)title : null;
            }
            set
            {
                Patch[FieldsEnum.Title] = value;
            }
        }
        [IgnoreDataMember]
        public bool TitleHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.Title); }
        }

        [Description("The description of the release")]
        public string Description
        {
            get
            {
                object description;
                return Patch.TryGetValue(FieldsEnum.Description, out description) ? (string)description : null;
            }
            set
            {
                Patch[FieldsEnum.Description] = value;
            }
        }
        [IgnoreDataMember]
        public bool DescriptionHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.Description); }
        }

        [Description("The ID of the release's owner user")]
        public int OwnerUserId
        {
            get
            {
                object ownerUserId;
                return Patch.TryGetValue(FieldsEnum.OwnerUserId, out ownerUserId) ? (int)ownerUserId : 0;
            }
            set
            {
                Patch[FieldsEnum.OwnerUserId] = value;
            }
        }
        [IgnoreDataMember]
        public bool OwnerUserIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.OwnerUserId); }
        }

        [Description("The ID of the release's assignee user")]
        public int AssigneeUserId
        {
            get
            {
                object assigneeUserId;
                return Patch.TryGetValue(FieldsEnum.AssigneeUserId, out assigneeUserId) ? (int)assigneeUserId : 0;
            }
            set
            {
                Patch[FieldsEnum.AssigneeUserId] = value;
            }
        }
        [IgnoreDataMember]
        public bool AssigneeUserIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.AssigneeUserId); }
        }

        [Description("Specifies whether the release has auto adjust estimated dates")]
        public bool IsAutoAdjustEstDates
        {
            get
            {
                object isAutoAdjustEstDates;
                // The && yields false both when the key is absent and when false was sent.
                // IsAutoAdjustEstDatesHasValue separates the two cases, and IsActive works the
                // same way.
                return Patch.TryGetValue(FieldsEnum.IsAutoAdjustEstDates, out isAutoAdjustEstDates) && (bool)isAutoAdjustEstDates;
            }
            set
            {
                Patch[FieldsEnum.IsAutoAdjustEstDates] = value;
            }
        }

        [IgnoreDataMember]
        public bool IsAutoAdjustEstDatesHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.IsAutoAdjustEstDates); }
        }

        [Description("The status code of the release")]
        public string StatusCode
        {
            get
            {
                object statusCode;
                return Patch.TryGetValue(FieldsEnum.StatusCode, out statusCode) ? (string)statusCode : null;
            }
            set
            {
                Patch[FieldsEnum.StatusCode] = value;
            }
        }
        [IgnoreDataMember]
        public bool StatusCodeHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.StatusCode); }
        }

        [Description("Specifies whether the release is active")]
        public bool IsActive
        {
            get
            {
                object isActive;
                return Patch.TryGetValue(FieldsEnum.IsActive, out isActive) && (bool)isActive;
            }
            set
            {
                Patch[FieldsEnum.IsActive] = value;
            }
        }
        [IgnoreDataMember]
        public bool IsActiveHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.IsActive); }
        }

        /// <summary>
        /// Not backed by the dictionary and has no HasValue flag, so null is the only sign that no
        /// custom fields were set.
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }

        [Description("Estimated start date for working on the release")]
        public System.DateTime? EstStartDate
        {
            get
            {
                object estStartDate;

                // Casting the stored object to DateTime? yields null when null was stored. An
                // explicit null date and a missing one therefore both read null, and only
                // EstStartDateHasValue tells which case applies.
                return Patch.TryGetValue(FieldsEnum.EstStartDate, out estStartDate)
                    ? (System.DateTime?)estStartDate
                    : null;
            }
            set
            {
                Patch[FieldsEnum.EstStartDate] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstStartDateHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.EstStartDate); }
        }

        [Description("Estimated finish date for working on the release")]
        public System.DateTime? EstFinishDate
        {
            get
            {
                object estFinishDate;

                return Patch.TryGetValue(FieldsEnum.EstFinishDate, out estFinishDate)
                    ? (System.DateTime?)estFinishDate
                    : null;
            }
            set
            {
                Patch[FieldsEnum.EstFinishDate] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstFinishDateHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.EstFinishDate); }
        }
        [Description("Number of release in sequence")]
        public int SeqNum
        {
            get
            {
                object seqNum;
                return Patch.TryGetValue(FieldsEnum.SeqNum, out seqNum) ? (int)seqNum : 0;
            }
            set
            {
                Patch[FieldsEnum.SeqNum] = value;
            }
        }
        [IgnoreDataMember]
        public bool SeqNumHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.SeqNum); }
        }

        #region Consts, variables and constructor

        /// <summary>
        /// Created by the field initializer before any setter can run, so the properties never see
        /// a null dictionary. Each request object owns its own instance.
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

		/// <summary>
		/// Private keys for the dictionary, one per tracked field. A new patchable field needs a
		/// member here plus a property and HasValue pair that use it.
		/// </summary>
		private enum FieldsEnum
		{
            FolderId,
            ParentId,
            Title,
			Description,
            OwnerUserId,
            AssigneeUserId,
            IsAutoAdjustEstDates,
            StatusCode,
			IsActive,
            EstStartDate,
            EstFinishDate,
            SeqNum,
		}

		#endregion
    }
}
