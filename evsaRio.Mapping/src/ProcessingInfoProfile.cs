/*
 * Defines how a ProcessingInfo is filled from an ItemChangedRequest or from a zenteRix
 * ItemChangedResponse. Members not named in a map are matched by name, and members marked Ignore
 * are not written by that map.
 */
using AutoMapper;
using evsaRio.Models;
using evsaRio.Models.Constants;
using evsaRio.WebHooks.DTO;
using ZALNETIA.Common.Constants;
namespace evsaRio.Mapping
{
    /// <summary>
    /// ConnectorMapper loads this through assembly scanning, so it needs no separate registration.
    /// </summary>
    public class ProcessingInfoProfile : Profile
    {
        #region Constructors

        /// <summary>
        /// From the request, ProjId feeds ProjectId because the names differ. From the response,
        /// EntityId comes from int.Parse on the string Id, so a null, non-numeric or out-of-range
        /// Id makes the mapping throw. EntityCode passes through
        /// EntityCodeUtilities.PrepareEntityCode. JiraKey and JiraProjectKey are ignored only when
        /// mapping from the response.
        /// </summary>
        public ProcessingInfoProfile()
        {
            //mapping ProcessingInfo entity from ItemChangedRequest
            CreateMap<ItemChangedRequest, ProcessingInfo>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.ChangedFields, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.Ignore())
                .ForMember(d => d.Direction, o => o.Ignore())
                .ForMember(d => d.ParentEntityId, o => o.Ignore())
                .ForMember(d => d.JiraParentIssueKey, o => o.Ignore())
                .ForMember(d => d.BulkSyncId, o => o.Ignore())
                .ForMember(d => d.IsLastBulkSyncItem, o => o.Ignore());

            //mapping ProcessingInfo entity from ItemChangedResponse
            CreateMap<zenteRix.Models.ItemChangedResponse, ProcessingInfo>()
                .ForMember(d => d.JiraKey, o => o.Ignore())
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => EntityCodeUtilities.PrepareEntityCode(s.EntityCode)))
                .ForMember(d => d.EntityId, o => o.MapFrom(s => int.Parse(s.Id)))
                .ForMember(d => d.JiraProjectKey, o => o.Ignore())
                .ForMember(d => d.Direction, o => o.Ignore())
                .ForMember(d => d.ChangedFields, o => o.Ignore())
                .ForMember(d => d.ParentEntityId, o => o.Ignore())
                .ForMember(d => d.JiraParentIssueKey, o => o.Ignore())
                .ForMember(d => d.BulkSyncId, o => o.Ignore())
                .ForMember(d => d.IsLastBulkSyncItem, o => o.Ignore());
        }

        #endregion
    }
}
