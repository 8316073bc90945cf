/*
 * Registers AutoMapper maps both ways between SSOSettingComObject and SsoSetting, with members
 * matched by AutoMapper's naming conventions.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using Lorbevel.SSOData.Entity;

namespace Lorbevel.Mapping.Profiles
{
    public class SSODataProfile : Profile
    {
        public SSODataProfile()
        {
            CreateMap<SSOSettingComObject, SsoSetting>();
            CreateMap<SsoSetting, SSOSettingComObject>();
        }
    }
}
