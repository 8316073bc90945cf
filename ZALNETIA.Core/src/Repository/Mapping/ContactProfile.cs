/*
 * Registers AutoMapper maps that carry a contact between the domain Contact and two storage
 * shapes, the TableContact and the ViewContact, in both directions. The domain side uses 0 for an
 * absent id and DateTime.MinValue for an absent date, while the storage side uses null, so each
 * direction converts one convention into the other. Status and StatusCode are paired by hand
 * because their names differ. Members not configured here are left to AutoMapper's same-name
 * matching. The profile is picked up wherever the mapper configuration loads profiles.
 */
using System;
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Each map is built once in the constructor, so changing a rule means editing the matching
    /// chain below and usually its reverse as well.
    /// </summary>
    public class ContactProfile : Profile
    {
        /// <summary>
        /// The four maps form two pairs: Contact with TableContact, and Contact with ViewContact.
        /// Each pair converts the sentinel values and nulls in opposite directions, so a value
        /// round-trips unchanged except that a stored 0 and a stored null both come back as null.
        /// </summary>
        public ContactProfile()
        {
            // Write direction toward the table. Each optional id turns 0 into null: ProjectId 42
            // gives ProjId 42, and ProjectId 0 gives ProjId null. Dates equal to DateTime.MinValue
            // become null, and the int? or DateTime? casts give the conditional a nullable type.
            // FormatVersion is ignored, so a new TableContact keeps its default there. Mapping
            // onto an existing TableContact leaves that member as it was.
            CreateMap<Common.Domain.Contact, TableContact>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? null : (int?)s.ProjectId))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? null : (int?)s.UpdateUserId))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? null : (DateTime?)s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?)s.OwnerUserId))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
 ;

            // Read direction from the table, the reverse of the map above. Null ids become 0 and
            // null dates become DateTime.MinValue, so a row with a null ProjId yields ProjectId 0,
            // and writing it back gives null again. The long Ignore list covers Contact members
            // the table does not supply: display names, counts, folder and escalation details,
            // Custom11 through Custom90, and CustomValues. Mapping leaves them at their defaults,
            // and code outside this map has to set them. Adding a Contact member with no
            // TableContact counterpart calls for another Ignore here, or AutoMapper's
            // configuration validation will report it as unmapped.
            CreateMap<TableContact, Common.Domain.Contact>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.NbrAddresses, o => o.Ignore())
                .ForMember(d => d.NbrEscalations, o => o.Ignore())
                .ForMember(d => d.DateLastEscalated, o => o.Ignore())
                .ForMember(d => d.LastEscalationRuleId, o => o.Ignore())
                .ForMember(d => d.LastEscalationRule, o => o.Ignore())
                .ForMember(d => d.Custom11, o => o.Ignore())
                .ForMember(d => d.Custom12, o => o.Ignore())
                .ForMember(d => d.Custom13, o => o.Ignore())
                .ForMember(d => d.Custom14, o => o.Ignore())
                .ForMember(d => d.Custom15, o => o.Ignore())
                .ForMember(d => d.Custom16, o => o.Ignore())
                .ForMember(d => d.Custom17, o => o.Ignore())
                .ForMember(d => d.Custom18, o => o.Ignore())
                .ForMember(d => d.Custom19, o => o.Ignore())
                .ForMember(d => d.Custom20, o => o.Ignore())
                .ForMember(d => d.Custom21, o => o.Ignore())
                .ForMember(d => d.Custom22, o => o.Ignore())
                .ForMember(d => d.Custom23, o => o.Ignore())
                .ForMember(d => d.Custom24, o => o.Ignore())
                .ForMember(d => d.Custom25, o => o.Ignore())
                .ForMember(d => d.Custom26, o => o.Ignore())
                .ForMember(d => d.Custom27, o => o.Ignore())
                .ForMember(d => d.Custom28, o => o.Ignore())
                .ForMember(d => d.Custom29, o => o.Ignore())
                .ForMember(d => d.Custom30, o => o.Ignore())
                .ForMember(d => d.Custom31, o => o.Ignore())
                .ForMember(d => d.Custom32, o => o.Ignore())
                .ForMember(d => d.Custom33, o => o.Ignore())
                .ForMember(d => d.Custom34, o => o.Ignore())
                .ForMember(d => d.Custom35, o => o.Ignore())
                .ForMember(d => d.Custom36, o => o.Ignore())
                .ForMember(d => d.Custom37, o => o.Ignore())
                .ForMember(d => d.Custom38, o => o.Ignore())
                .ForMember(d => d.Custom39, o => o.Ignore())
                .ForMember(d => d.Custom40, o => o.Ignore())
                .ForMember(d => d.Custom41, o => o.Ignore())
                .ForMember(d => d.Custom42, o => o.Ignore())
                .ForMember(d => d.Custom43, o => o.Ignore())
                .ForMember(d => d.Custom44, o => o.Ignore())
                .ForMember(d => d.Custom45, o => o.Ignore())
                .ForMember(d => d.Custom46, o => o.Ignore())
                .ForMember(d => d.Custom47, o => o.Ignore())
                .ForMember(d => d.Custom48, o => o.Ignore())
                .ForMember(d => d.Custom49, o => o.Ignore())
                .ForMember(d => d.Custom50, o => o.Ignore())
                .ForMember(d => d.Custom51, o => o.Ignore())
                .ForMember(d => d.Custom52, o => o.Ignore())
                .ForMember(d => d.Custom53, o => o.Ignore())
                .ForMember(d => d.Custom54, o => o.Ignore())
                .ForMember(d => d.Custom55, o => o.Ignore())
                .ForMember(d => d.Custom56, o => o.Ignore())
                .ForMember(d => d.Custom57, o => o.Ignore())
                .ForMember(d => d.Custom58, o => o.Ignore())
                .ForMember(d => d.Custom59, o => o.Ignore())
                .ForMember(d => d.Custom60, o => o.Ignore())
                .ForMember(d => d.Custom61, o => o.Ignore())
                .ForMember(d => d.Custom62, o => o.Ignore())
                .ForMember(d => d.Custom63, o => o.Ignore())
                .ForMember(d => d.Custom64, o => o.Ignore())
                .ForMember(d => d.Custom65, o => o.Ignore())
                .ForMember(d => d.Custom66, o => o.Ignore())
                .ForMember(d => d.Custom67, o => o.Ignore())
                .ForMember(d => d.Custom68, o => o.Ignore())
                .ForMember(d => d.Custom69, o => o.Ignore())
                .ForMember(d => d.Custom70, o => o.Ignore())
                .ForMember(d => d.Custom71, o => o.Ignore())
                .ForMember(d => d.Custom72, o => o.Ignore())
                .ForMember(d => d.Custom73, o => o.Ignore())
                .ForMember(d => d.Custom74, o => o.Ignore())
                .ForMember(d => d.Custom75, o => o.Ignore())
                .ForMember(d => d.Custom76, o => o.Ignore())
                .ForMember(d => d.Custom77, o => o.Ignore())
                .ForMember(d => d.Custom78, o => o.Ignore())
                .ForMember(d => d.Custom79, o => o.Ignore())
                .ForMember(d => d.Custom80, o => o.Ignore())
                .ForMember(d => d.Custom81, o => o.Ignore())
                .ForMember(d => d.Custom82, o => o.Ignore())
                .ForMember(d => d.Custom83, o => o.Ignore())
                .ForMember(d => d.Custom84, o => o.Ignore())
                .ForMember(d => d.Custom85, o => o.Ignore())
                .ForMember(d => d.Custom86, o => o.Ignore())
                .ForMember(d => d.Custom87, o => o.Ignore())
                .ForMember(d => d.Custom88, o => o.Ignore())
                .ForMember(d => d.Custom89, o => o.Ignore())
                .ForMember(d => d.Custom90, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore());




            // Write direction toward the view. It uses the same 0-to-null and MinValue-to-null
            // conversions as the table map, and it also stores the boolean FolderIsActive as the
            // string "Y" or "N". With no Ignore entries, every other ViewContact member is matched
            // by name against Contact.
            CreateMap<Common.Domain.Contact, ViewContact>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? null : (int?)s.ProjectId))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? null : (int?)s.UpdateUserId))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId == 0 ? null : (int?)s.AssigneeUserId))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId == 0 ? null : (int?)s.OwnerUserId))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? null : (int?)s.FolderId))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? null : (DateTime?)s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode));

            // Read direction from the view. FolderIsActive is true when the column is "Y" or null,
            // and false for any other value, so "N" gives false and a missing folder flag counts
            // as active. Only CustomValues is ignored, so the names, counts and other Contact
            // members that the table map skips are filled here by same-name matching against
            // ViewContact.
            CreateMap<ViewContact, Common.Domain.Contact>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.AssigneeUserId, o => o.MapFrom(s => s.AssigneeUserId ?? 0))
                .ForMember(d => d.OwnerUserId, o => o.MapFrom(s => s.OwnerUserId ?? 0))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;
        }
    }

}
