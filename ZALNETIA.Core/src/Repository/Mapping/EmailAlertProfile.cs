/*
 * Registers AutoMapper maps in both directions between the email alert view model and its domain
 * object, and between the data-layer and domain versions of the alerts-by-user-and-project view.
 * Project identifiers are renamed between ProjId and ProjectId. CCExpireDate is passed through a
 * CCExpireDateMapping helper in each direction.
 */
using System.Linq.Expressions;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.Mapping.Utils;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EmailAlertProfile : Profile
    {
        public EmailAlertProfile()
        {
            CreateMap<ViewEmailAlert, EmailAlert>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.Description, o => o.Ignore())
                .ForMember(d => d.SendEmail, o => o.Ignore());

            CreateMap<EmailAlert, ViewEmailAlert>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));

            CreateMap<Entity.DbModels.ViewAlertsByUserProj, Common.Domain.Views.ViewAlertsByUserProj>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.CCExpireDate, o => o.MapFrom(s => CCExpireDateMapping.GetDateValue(s.CCExpireDate)));

            CreateMap<Common.Domain.Views.ViewAlertsByUserProj, Entity.DbModels.ViewAlertsByUserProj>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(dest => dest.CCExpireDate, o => o.MapFrom(s => CCExpireDateMapping.GetStrValue(s.CCExpireDate)));
        }
    }
}
