/*
 * Maps email backup records in both directions between the view and table models and the domain
 * object. The IsActive flag switches between a "Y"/"N" string and a bool.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EmailBackupProfile : Profile
    {
        public EmailBackupProfile()
        {
            CreateMap<ViewEmailBackup, EmailBackup>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"));

            CreateMap<EmailBackup, ViewEmailBackup>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"));

            CreateMap<TableEmailBackup, EmailBackup>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"));

            CreateMap<EmailBackup, TableEmailBackup>()
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"));
        }
    }
}
