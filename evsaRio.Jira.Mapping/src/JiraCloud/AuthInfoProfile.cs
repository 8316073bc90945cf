using AutoMapper;
using evsaRio.Jira.DTO.CloudAddOn;
using welnoVo.Webhooks.DTO.Responses;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    /// <summary>
    /// The add-on's decrypted credentials (plugin key, shared secret, OAuth client id) map by name.
    /// </summary>
    public class AuthInfoProfile : Profile
    {
        public AuthInfoProfile()
        {
            CreateMap<AuthInfoResponsePayLoad, AuthInfo>();
        }
    }
}
