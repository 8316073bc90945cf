/*
 * AutoMapper profile turning Jira project DTOs into project models. The full DTO fills ids, names,
 * the avatar id and lists of issue type, component and version ids, while the base DTO fills
 * name-matched members plus the avatar id. String ids are parsed with a fallback of 0, and the
 * avatar id is cut from an avatar URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest.MetadataDTO;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class ProjectProfile : Profile
    {
        public ProjectProfile()
        {

            CreateMap<ProjectFullDTO, Models.Jira.Project>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.id))
                .ForMember(d => d.Key, o => o.MapFrom(s => s.key))
                .ForMember(d => d.AssigneeType, o => o.MapFrom(s => ExtractAssigneeTypeId(s.AssigneeType)))
                .ForMember(d => d.AvatarId, o => o.MapFrom(s => ExtractAvatarId(s.avatarUrls)))
                .ForMember(d => d.Description, o => o.MapFrom(s => s.description))
                .ForMember(d => d.IssueTypes, o => o.MapFrom(s =>
                    s.IssueTypes != null ? s.IssueTypes.Select(it => StringToInt(it.id)) : new int[0]))
                .ForMember(d => d.ComponentIds, o => o.MapFrom(s =>
                    s.Components != null ? s.Components.Select(c => StringToInt(c.id)) : new int[0]))
                .ForMember(d => d.LeadEmail, o => o.Ignore())
                .ForMember(d => d.Name, o => o.MapFrom(s => s.name))
                .ForMember(d => d.VersionIds, o => o.MapFrom(s =>
                    s.Versions != null ? s.Versions.Select(v => StringToInt(v.id)) : new int[0]));

            // Members not named here are filled by AutoMapper's name matching, and the ignored
            // ones keep their defaults.
            CreateMap<ProjectBaseDTO, Models.Jira.Project>()
                .ForMember(d => d.AssigneeType, o => o.Ignore())
                .ForMember(d => d.AvatarId, o => o.MapFrom(s => ExtractAvatarId(s.avatarUrls)))
                .ForMember(d => d.LeadEmail, o => o.Ignore())
                .ForMember(d => d.IssueTypes, o => o.Ignore())
                .ForMember(d => d.ComponentIds, o => o.Ignore())
                .ForMember(d => d.VersionIds, o => o.Ignore());
        }

        private int ExtractAssigneeTypeId(string assigneeType)
        {
            return 0;
        }

        private int StringToInt(string strVal)
        {
            int returnVal;
            // Null, empty or non-numeric text yields 0, so "10001" gives 10001 and "abc" gives 0.
            return !string.IsNullOrEmpty(strVal) && int.TryParse(strVal, out returnVal) ? returnVal : 0;
        }

        internal static int ExtractAvatarId(Dictionary<string, string> avatarUrls)
        {
            // Takes whichever URL the dictionary enumerates first, and an empty dictionary gives
            // 0.
            var avatarUrl = avatarUrls.Values.FirstOrDefault();
            if (avatarUrl == null)
            {
                return 0;
            }
            var avatarIdPos = avatarUrl.IndexOf("avatarId=", StringComparison.Ordinal);
            if (avatarIdPos < 0)
            {
                return 0;
            }
            int value;
            // Everything after "avatarId=" must parse as an integer: "?avatarId=10324" gives
            // 10324, but trailing "&size=48" gives 0.
            return int.TryParse(avatarUrl.Substring(avatarIdPos + "avatarId=".Length), out value) ? value : 0;
        }
    }
}
