/*
 * AutoMapper maps between the domain SharedChart and two database models: a table entity and a
 * view entity, in both directions. The database models name the project key ProjId, while the
 * domain names it ProjectId. Only the view model carries a department id. On that model a domain
 * value of 0 and a database null stand for each other.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
	public class SharedChartProfile : Profile
	{
		public SharedChartProfile()
		{
			CreateMap<ZALNETIA.Common.Domain.SharedChart, ZALNETIA.Core.Repository.Entity.DbModels.TableSharedChart>()
				.ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
				.ForMember(x => x.ChartParameters, o => o.MapFrom(s => s.ChartParameters))
				;

			CreateMap<ZALNETIA.Core.Repository.Entity.DbModels.TableSharedChart, ZALNETIA.Common.Domain.SharedChart>()
				.ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
				.ForMember(d => d.DeptId, o => o.Ignore())
				.ForMember(d => d.CreatedByName, o => o.Ignore())
				.ForMember(d => d.GalleryItemCaption, o => o.Ignore())
				.ForMember(x => x.ChartParameters, o => o.MapFrom(s => s.ChartParameters))
				;

			CreateMap<ZALNETIA.Common.Domain.SharedChart, ZALNETIA.Core.Repository.Entity.DbModels.ViewSharedChart>()
				.ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
				.ForMember(x => x.DeptId, o => o.MapFrom(s => s.DeptId == 0 ? null : (int?)s.DeptId))
				.ForMember(x => x.ChartParameters, o => o.MapFrom(s => s.ChartParameters))
				;

			CreateMap<ZALNETIA.Core.Repository.Entity.DbModels.ViewSharedChart, ZALNETIA.Common.Domain.SharedChart>()
				.ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
				.ForMember(x => x.DeptId, o => o.MapFrom(s => s.DeptId ?? 0))
				.ForMember(x => x.ChartParameters, o => o.MapFrom(s => s.ChartParameters))
				;
		}
	}
}
