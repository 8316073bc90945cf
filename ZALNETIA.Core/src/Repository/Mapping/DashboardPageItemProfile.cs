/*
 * Registers two-way AutoMapper maps between DashboardPageItem and TableDashboardPageItem, using
 * AutoMapper's default matching of same-named members.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class DashboardPageItemProfile : Profile
    {
        public DashboardPageItemProfile()
        {
            CreateMap<TableDashboardPageItem, DashboardPageItem>();
            CreateMap<DashboardPageItem, TableDashboardPageItem>();
        }
    }
}
