/*
 * AutoMapper profile that turns a stored FileAttachment into two response shapes: the test runner
 * one gets built UI links, while the exploratory testing one gets no links from the map.
 */
using System;
using AutoMapper;
using ralbeRio.Service.Entity.ExploratoryTesting.Attachments;
using ralbeRio.Service.Entity.TestRunner.Attachments;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping {
    public class AttachmentProfile : Profile {
        public AttachmentProfile() {
            // Link and Thumbnail share the path
            // ui/projects/{ProjectId}/{EntityCode}/{FKId}/files/{Id}/{escaped name}, so a name "a
            // b.png" becomes "a%20b.png". Thumbnail is an empty string unless the name has an
            // image extension. Type is "link" when FileName equals FileNameZipped, else
            // FileFormatCode.
            CreateMap<FileAttachment, TestRunner.Attachments.AttachmentResponse>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.FileName))
                .ForMember(d => d.Link, o => o.MapFrom(s => string.Format("ui/projects/{0}/{1}/{2}/files/{3}/{4}?Inline=true",
                            s.ProjectId, s.EntityCode, s.FKId, s.Id, Uri.EscapeDataString(s.FileName))))
                .ForMember(d => d.Thumbnail, o => o.MapFrom(s => s.FileName.FileHasImageExtension() ? string.Format("ui/projects/{0}/{1}/{2}/files/{3}/{4}?Thumbnail=true",
                            s.ProjectId, s.EntityCode, s.FKId, s.Id, Uri.EscapeDataString(s.FileName)) : string.Empty))
                .ForMember(d => d.Type, o => o.MapFrom(s => ((s.FileName == s.FileNameZipped) ? "link" : s.FileFormatCode)))
                .ForMember(d => d.AllowRemove, o => o.Ignore());

            // Name and Type follow the test runner rules above, but Link and Thumbnail are ignored
            // and stay unset.
            CreateMap<FileAttachment, ExploratoryTesting.Attachments.AttachmentResponse>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.FileName))
                .ForMember(d => d.Type, o => o.MapFrom(s => ((s.FileName == s.FileNameZipped) ? "link" : s.FileFormatCode)))
                .ForMember(d => d.Link, o => o.Ignore())
                .ForMember(d => d.Thumbnail, o => o.Ignore());
        }

    }
}
