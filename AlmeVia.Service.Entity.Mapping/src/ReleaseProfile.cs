/*
 * Maps between the domain Release and its API request and response objects. The create and replace
 * maps turn a request ParentId of 0 into a null ParentId and leave CustomFields untouched. The
 * patch map copies a member only when the request's matching HasValue flag is set, so it should be
 * applied onto an existing Release. None of the maps depend on each other or share any state.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Releases;

namespace AlmeVia.Service.Entity.Mapping
{
    public class ReleaseProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call registers one source and destination pair when AutoMapper loads the
        /// profile. No map here refers to another, so the order of the calls does not matter.
        /// </summary>
        public ReleaseProfile()
        {
            // The members match by name; the name of the last updater is the domain UserName.
            this.CreateMap<Release, ResponseReleaseSingle>()
                .ForMember(d => d.UpdatedUserName, o => o.MapFrom(s => s.UserName));

            // A parent id of 0 means a top-level release; the custom fields are written by the DTO
            // mapper into CustomValues.
            this.CreateMap<RequestReleasePost, Release>()
                .ForMember(d => d.ParentId, o => o.MapFrom(s => s.ParentId == 0 ? (int?)null : s.ParentId))
                .ForMember(d => d.CustomFields, o => o.Ignore());

            // Replace handles ParentId exactly as create does. A request ParentId of 0 gives null,
            // while 12 stays 12; the custom field values are likewise left to the DTO mapper.
            this.CreateMap<RequestReleasePut, Release>()
                .ForMember(d => d.ParentId, o => o.MapFrom(s => s.ParentId == 0 ? (int?)null : s.ParentId))
                .ForMember(d => d.CustomFields, o => o.Ignore());

            // A patch changes only the fields the request set (their *HasValue flags).
            this.CreateMap<RequestReleasePatch, Release>()
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.FolderId, o => o.Condition(s => s.FolderIdHasValue))
                .ForMember(d => d.ParentId, o => { o.Condition(s => s.ParentIdHasValue); o.MapFrom(s => s.ParentId == 0 ? (int?)null : s.ParentId); })
                .ForMember(d => d.Title, o => o.Condition(s => s.TitleHasValue))
                .ForMember(d => d.Description, o => o.Condition(s => s.DescriptionHasValue))
                .ForMember(d => d.OwnerUserId, o => o.Condition(s => s.OwnerUserIdHasValue))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(s => s.AssigneeUserIdHasValue))
                .ForMember(d => d.IsAutoAdjustEstDates, o => o.Condition(s => s.IsAutoAdjustEstDatesHasValue))
                .ForMember(d => d.StatusCode, o => o.Condition(s => s.StatusCodeHasValue))
                .ForMember(d => d.IsActive, o => o.Condition(s => s.IsActiveHasValue))
                .ForMember(d => d.EstStartDate, o => o.Condition(s => s.EstStartDateHasValue))
                .ForMember(d => d.EstFinishDate, o => o.Condition(s => s.EstFinishDateHasValue))
                .ForMember(d => d.SeqNum, o => o.Condition(s => s.SeqNumHasValue));
        }
    }
}
