/*
 * AutoMapper profile that converts the stored FileAttachment record to and from the API shapes:
 * the generic file post, put and patch requests, one file response, and the V1 and V2 automation
 * attachment contracts. Every request map forces AttachmentTypeCode to "File" and ignores fields
 * the caller does not supply, so those fields keep the destination's existing values or its
 * defaults. Automation contracts carry a link in FileName and FileNameZipped at once. Request
 * AfterMaps copy Link into both fields, and response AfterMaps rebuild Link only when the two
 * fields match.
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Automations.Attachments.V1;
using AlmeVia.Service.Entity.Automations.Attachments.V2;
using AlmeVia.Service.Entity.Files;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// Holds only map definitions in its constructor, with no fields or shared state. It takes
    /// effect when an AutoMapper configuration includes this profile.
    /// </summary>
    public class AttachmentProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call registers one source/destination pair, and the order of the calls
        /// does not matter. The returned expressions are kept in locals but not used again.
        /// </summary>
        public AttachmentProfile()
        {
            // Outgoing map: the stored foreign key FKId becomes EntityId, and EntityCode goes
            // through EntityCodeUtilities.EntityCodeToResponse. All other members match by name.
            CreateMap<FileAttachment, ResponseFileSingle>()
                .ForMember(d => d.EntityId, o => o.MapFrom(x => x.FKId))
                .ForMember(d => d.EntityCode, o => o.MapFrom(x => EntityCodeUtilities.EntityCodeToResponse(x.EntityCode)));

            // Generic create request. EntityId feeds FKId, and Id is ignored so the request cannot
            // choose the record's key. The Ignore entries keep AutoMapper's configuration
            // validation from flagging these members as unmapped, and they leave them for server
            // code to fill.
            var exp = CreateMap<RequestFilePost, FileAttachment>()
                .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.FileName, o => o.Ignore())
                .ForMember(d => d.LinkName, o => o.Ignore())
                .ForMember(d => d.FileNameZipped, o => o.Ignore())
                .ForMember(d => d.FileFormatCode, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.OriginalId, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.MapFrom(x => x.EntityId))
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.StorageId, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore());

            // Same rules as the post map, except Id is not ignored, so Id maps by name from the
            // put request when that type has such a member.
            var exp2 = CreateMap<RequestFilePut, FileAttachment>()
                .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.FileName, o => o.Ignore())
                .ForMember(d => d.LinkName, o => o.Ignore())
                .ForMember(d => d.FileNameZipped, o => o.Ignore())
                .ForMember(d => d.FileFormatCode, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.OriginalId, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.MapFrom(x => x.EntityId))
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.StorageId, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore());

            // Partial update map. Like the put map, it maps Id by name and fills FKId from
            // EntityId, with the same ignore list.
            var exp3 = CreateMap<RequestFilePatch, FileAttachment>()
                .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
                .ForMember(d => d.Comments, o => o.Condition(s => s.CommentsHasValue))
                .ForMember(d => d.Title, o => o.Condition(s => s.TitleHasValue))
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.FileName, o => o.Ignore())
                .ForMember(d => d.LinkName, o => o.Ignore())
                .ForMember(d => d.FileNameZipped, o => o.Ignore())
                .ForMember(d => d.FileFormatCode, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.OriginalId, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.MapFrom(x => x.EntityId))
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.StorageId, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore());

            #region V1

            // V1 automation response: Link is excluded from member mapping and set by the
            // AfterMap, which runs after all members are copied.
            var v1ExpResponse = CreateMap<FileAttachment, AlmeVia.Service.Entity.Automations.Attachments.V1.ResponseAutomationAttachmentSingle>()
                .ForMember(d => d.Link, o => o.Ignore())
                .AfterMap((source, destination) =>
                {
                    // A link is recognised only when FileName is not blank and equals
                    // FileNameZipped. For example, "x" and "x" gives Link "x", while "a.pdf" and
                    // "a.zip", or a whitespace-only FileName, leave Link at its default.
                    if (!string.IsNullOrWhiteSpace(source.FileName) && source.FileName == source.FileNameZipped)
                    {
                        destination.Link = source.FileName;
                    }
                });

            // V1 automation create: Id, FKId and EntityCode are all ignored, so the caller must
            // set the owning entity after mapping. Title is ignored as well, unlike in the generic
            // file maps.
            var v1ExpPost = CreateMap<RequestAutomationAttachmentPost, FileAttachment>()
             .ForMember(d => d.Id, o => o.Ignore())
             .ForMember(d => d.FKId, o => o.Ignore())
             .ForMember(d => d.EntityCode, o => o.Ignore())
             .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
             .ForMember(d => d.Seq, o => o.Ignore())
             .ForMember(d => d.FileName, o => o.Ignore())
             .ForMember(d => d.LinkName, o => o.Ignore())
             .ForMember(d => d.FileNameZipped, o => o.Ignore())
             .ForMember(d => d.Title, o => o.Ignore())
             .ForMember(d => d.FileFormatCode, o => o.Ignore())
             .ForMember(d => d.DateCreated, o => o.Ignore())
             .ForMember(d => d.DateUpdated, o => o.Ignore())
             .ForMember(d => d.UpdateUserId, o => o.Ignore())
             .ForMember(d => d.UserName, o => o.Ignore())
             .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
             .ForMember(d => d.OriginalId, o => o.Ignore())
             .ForMember(d => d.StorageId, o => o.Ignore())
             .ForMember(d => d.DeptId, o => o.Ignore())
             .ForMember(d => d.ActionId, o => o.Ignore())
             .ForMember(d => d.Step, o => o.Ignore())
             .ForMember(d => d.AllowDelete, o => o.Ignore())
             .ForMember(d => d.AllowEdit, o => o.Ignore())
             .AfterMap((source, destination) =>
             {
                 // A blank Link leaves FileName and FileNameZipped as they were. A non-blank Link
                 // is stored in both, and the response maps rely on that equality to report the
                 // value back as Link.
                 if (!string.IsNullOrWhiteSpace(source.Link))
                 {
                     destination.FileName = source.Link;
                     destination.FileNameZipped = source.Link;
                 }
             });

            // V1 automation update: the same ignore list as the V1 create map, but its AfterMap
            // also sets LinkName.
            var v1ExpPut = CreateMap<RequestAutomationAttachmentPut, FileAttachment>()
                .ForMember(d => d.LinkName, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.FileName, o => o.Ignore())
                .ForMember(d => d.FileNameZipped, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.FileFormatCode, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.OriginalId, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.StorageId, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .AfterMap((source, destination) =>
                {
                    // With a blank Link, all three link fields keep the values already on the
                    // destination, so an update that leaves Link out does not clear a stored link.
                    if (!string.IsNullOrWhiteSpace(source.Link))
                    {
                        destination.FileName = source.Link;
                        destination.FileNameZipped = source.Link;
                        // Only the put maps write LinkName. After a create, LinkName stays at
                        // whatever the destination held before mapping.
                        destination.LinkName = source.Link;
                    }
                });
            #endregion V1

            #region V2

            // V2 response: the same Link rule as V1, applied to the V2 response type.
            var v2ExpResponse = CreateMap<FileAttachment, AlmeVia.Service.Entity.Automations.Attachments.V2.ResponseAutomationAttachmentSingle>()
                .ForMember(d => d.Link, o => o.Ignore())
                .AfterMap((source, destination) =>
                {
                    // As in V1, equal non-blank FileName and FileNameZipped produce Link, and any
                    // other pair leaves it unset.
                    if (!string.IsNullOrWhiteSpace(source.FileName) && source.FileName == source.FileNameZipped)
                    {
                        destination.Link = source.FileName;
                    }
                });

            // V2 automation create mirrors the V1 create map. Id, FKId and EntityCode still have
            // to be set by the caller.
            var v2ExpPost = CreateMap<RequestAutomationAttachmentPostV2, FileAttachment>()
             .ForMember(d => d.Id, o => o.Ignore())
             .ForMember(d => d.FKId, o => o.Ignore())
             .ForMember(d => d.EntityCode, o => o.Ignore())
             .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
             .ForMember(d => d.Seq, o => o.Ignore())
             .ForMember(d => d.FileName, o => o.Ignore())
             .ForMember(d => d.LinkName, o => o.Ignore())
             .ForMember(d => d.FileNameZipped, o => o.Ignore())
             .ForMember(d => d.Title, o => o.Ignore())
             .ForMember(d => d.FileFormatCode, o => o.Ignore())
             .ForMember(d => d.DateCreated, o => o.Ignore())
             .ForMember(d => d.DateUpdated, o => o.Ignore())
             .ForMember(d => d.UpdateUserId, o => o.Ignore())
             .ForMember(d => d.UserName, o => o.Ignore())
             .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
             .ForMember(d => d.OriginalId, o => o.Ignore())
             .ForMember(d => d.ActionId, o => o.Ignore())
             .ForMember(d => d.StorageId, o => o.Ignore())
             .ForMember(d => d.DeptId, o => o.Ignore())
             .ForMember(d => d.Step, o => o.Ignore())
             .ForMember(d => d.AllowDelete, o => o.Ignore())
             .ForMember(d => d.AllowEdit, o => o.Ignore())
             .AfterMap((source, destination) =>
             {
                 // Non-blank Link fills both file-name fields with the same value, so the V2
                 // response map will return it as Link.
                 if (!string.IsNullOrWhiteSpace(source.Link))
                 {
                     destination.FileName = source.Link;
                     destination.FileNameZipped = source.Link;
                 }
             });

            // V2 automation update mirrors the V1 update map, including ignoring Id so the caller
            // must choose the target record.
            var v2ExpPut = CreateMap<RequestAutomationAttachmentPutV2, FileAttachment>()
                .ForMember(d => d.LinkName, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.FKId, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.AttachmentTypeCode, o => o.MapFrom(s => "File"))
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.FileName, o => o.Ignore())
                .ForMember(d => d.FileNameZipped, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.FileFormatCode, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.IsInternalUseOnly, o => o.Ignore())
                .ForMember(d => d.OriginalId, o => o.Ignore())
                .ForMember(d => d.ActionId, o => o.Ignore())
                .ForMember(d => d.StorageId, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.Step, o => o.Ignore())
                .ForMember(d => d.AllowDelete, o => o.Ignore())
                .ForMember(d => d.AllowEdit, o => o.Ignore())
                .AfterMap((source, destination) =>
                {
                    // A blank or whitespace Link leaves FileName, FileNameZipped and LinkName
                    // untouched.
                    if (!string.IsNullOrWhiteSpace(source.Link))
                    {
                        destination.FileName = source.Link;
                        destination.FileNameZipped = source.Link;
                        // LinkName gets the raw Link value, the same string written to both
                        // file-name fields.
                        destination.LinkName = source.Link;
                    }
                });

            #endregion V2
        }
    }
}
