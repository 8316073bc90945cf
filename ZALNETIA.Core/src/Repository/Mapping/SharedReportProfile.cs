/*
 * AutoMapper maps between the domain SharedReport and the table and view entities for shared
 * reports, in both directions. The domain ReportId pairs with CrViewId. A CreateUserId of 0 pairs
 * with a null CreatedBy. Only the view maps supply the creator's name and the report name. The
 * table-to-domain map ignores both.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
	public class SharedReportProfile : Profile
	{
		public SharedReportProfile()
		{
			CreateMap<ZALNETIA.Common.Domain.SharedReport, ZALNETIA.Core.Repository.Entity.DbModels.TableSharedReport>()
				.ForMember(d => d.CrViewId, o => o.MapFrom(s => s.ReportId))
				.ForMember(d => d.CreatedBy, o => o.MapFrom(s => s.CreateUserId == 0 ? null : (int?)s.CreateUserId))
				;

			CreateMap<ZALNETIA.Core.Repository.Entity.DbModels.TableSharedReport, ZALNETIA.Common.Domain.SharedReport>()
				.ForMember(d => d.ReportId, o => o.MapFrom(s => s.CrViewId))
				.ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreatedBy ?? 0))
				.ForMember(d => d.CreateUserName, o => o.Ignore())
				.ForMember(d => d.ReportName, o => o.Ignore())
				;

			CreateMap<ZALNETIA.Common.Domain.SharedReport, ZALNETIA.Core.Repository.Entity.DbModels.ViewSharedReport>()
				.ForMember(d => d.CrViewId, o => o.MapFrom(s => s.ReportId))
				.ForMember(d => d.CreatedBy, o => o.MapFrom(s => s.CreateUserId == 0 ? null : (int?)s.CreateUserId))
				.ForMember(d => d.CreatedByName, o => o.MapFrom(s => s.CreateUserName))
				.ForMember(d => d.RptName, o => o.MapFrom(s => s.ReportName))
				.ForMember(d => d.RptSource, o => o.Ignore())
				.ForMember(d => d.DeptId, o => o.Ignore())
				;

			CreateMap<ZALNETIA.Core.Repository.Entity.DbModels.ViewSharedReport, ZALNETIA.Common.Domain.SharedReport>()
				.ForMember(d => d.ReportId, o => o.MapFrom(s => s.CrViewId))
				.ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreatedBy ?? 0))
				.ForMember(d => d.CreateUserName, o => o.MapFrom(s => s.CreatedByName))
				.ForMember(d => d.ReportName, o => o.MapFrom(s => s.RptName))
				;
		}
	}
}
