/*
 * Sets up AutoMapper conversions for TitleForList between the domain type, its table row and its
 * view row, and between the two ViewTitleForList types. Writing to the table turns
 * DateTime.MinValue and a zero UpdateUserId into nulls, and reading back turns nulls into them
 * again, so a title never updated round-trips as null. Members marked Ignore are not mapped, so
 * the destination keeps whatever value it already holds.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TitleForListMapping : Profile
    {
        public TitleForListMapping()
        {
            // Table model mapping
            CreateMap<TitleForList, TableTitleForList>()
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? (DateTime?)null : s.DateUpdated))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? (int?)null : s.UpdateUserId));

            // View model mapping
            CreateMap<TitleForList, ViewTitleForList>()
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.GroupId, o => o.Ignore());

            // Table to Title model mapping
            CreateMap<TableTitleForList, TitleForList>()
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.UserName, o => o.Ignore());

            // View to Title model mapping
            CreateMap<ViewTitleForList, TitleForList>()
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.Value1, o => o.Ignore())
                .ForMember(d => d.Value2, o => o.Ignore())
                .ForMember(d => d.Value3, o => o.Ignore())
                .ForMember(d => d.Value4, o => o.Ignore())
                .ForMember(d => d.Value5, o => o.Ignore())
                .ForMember(d => d.Value6, o => o.Ignore())
                .ForMember(d => d.Value7, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore());

            // The Common.Domain.Views ViewTitleForList and the DbModels ViewTitleForList are
            // mapped both ways by matching member names, with no overrides.
            CreateMap<ZALNETIA.Common.Domain.Views.ViewTitleForList, ViewTitleForList>();
            CreateMap<ViewTitleForList, ZALNETIA.Common.Domain.Views.ViewTitleForList>();
        }
    }
}
