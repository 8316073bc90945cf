/*
 * Declares AutoMapper maps that turn SsoSetting into its response type and copy PUT and POST
 * request bodies onto SsoSetting.
 */
using AutoMapper;
using ralbeRio.Service.Entity.UI.SsoManagement;
using ralbeRio.Service.Entity.SSO.Settings;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    public class SsoSettingsProfile : Profile
    {
        public SsoSettingsProfile()
        {

            CreateMap<SsoSetting, SsoSettingsResponse>();

            // Id and UserName are never copied from a PUT request, so they keep whatever the
            // destination already holds.
            CreateMap<SsoSettingsPutRequest, SsoSetting>()
                .ForMember(ss => ss.Id, s => s.Ignore())
                .ForMember(ss => ss.UserName, s => s.Ignore());

            // A POST request fills only same-named members; the eight ignored ones, including ids,
            // dates and UserName, keep the destination's values.
            CreateMap<SsoManagementPostRequest, SsoSetting>()
                .ForMember(ss => ss.Id, s => s.Ignore())
                .ForMember(ss => ss.DeptId, s => s.Ignore())
                .ForMember(ss => ss.Domain, s => s.Ignore())
                .ForMember(ss => ss.CreateUserOnDemand, s => s.Ignore())
                .ForMember(ss => ss.DateCreated, s => s.Ignore())
                .ForMember(ss => ss.DateUpdated, s => s.Ignore())
                .ForMember(ss => ss.UpdateUserId, s => s.Ignore())
                .ForMember(ss => ss.UserName, s => s.Ignore());
        }
    }
}
