/*
 * Registers AutoMapper maps that convert the AppSetting domain type to and from its view and table
 * models, in both directions.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class AppSettingProfile : Profile
    {
        public AppSettingProfile()
        {
            CreateMap<ViewAppSetting, AppSetting>();
            CreateMap<AppSetting, ViewAppSetting>();
            // UserName is not copied from the table row, so it keeps the destination's existing or
            // default value.
            CreateMap<TableAppSetting, AppSetting>()
                .ForMember(d => d.UserName, o => { o.Ignore(); })
                ;
            CreateMap<AppSetting, TableAppSetting>();
        }
    }
}
