/*
 * Registers AutoMapper maps in both directions between three ReportX database models and their
 * report view counterparts. The using alias makes ReportTestRunsByReleaseAndTestSet resolve to the
 * Views.Report type.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ReportTestRunsByReleaseAndTestSet = ZALNETIA.Common.Domain.Views.Report.ReportTestRunsByReleaseAndTestSet;

namespace ZALNETIA.Core.Repository.Mapping.Report
{
  public class TestCoverageProfile : Profile
  {
    public TestCoverageProfile()
    {
      // Only the project key differs in name: ProjId on the database side and ProjectId on the
      // view. All other members are matched by name, so a member renamed on one side no longer
      // copies.
      CreateMap<ReportXTestRunsByReleaseAndTestSet, ReportTestRunsByReleaseAndTestSet>()
        .ForMember(d => d.ProjectId, op => op.MapFrom(s => s.ProjId));
      CreateMap<ReportTestRunsByReleaseAndTestSet, ReportXTestRunsByReleaseAndTestSet>()
        .ForMember(d => d.ProjId, op => op.MapFrom(s => s.ProjectId));

      CreateMap<ReportXTestRunsByReleaseAndRequirement, ReportTestRunsByReleaseAndRequirement>()
        .ForMember(d => d.ProjectId, op => op.MapFrom(s => s.ProjId));
      CreateMap<ReportTestRunsByReleaseAndRequirement, ReportXTestRunsByReleaseAndRequirement>()
        .ForMember(d => d.ProjId, op => op.MapFrom(s => s.ProjectId));

      CreateMap<ReportXTestRunsByReleaseAndConfiguration, ReportTestRunsByReleaseAndConfiguration>()
        .ForMember(d => d.ProjectId, op => op.MapFrom(s => s.ProjId));
      CreateMap<ReportTestRunsByReleaseAndConfiguration, ReportXTestRunsByReleaseAndConfiguration>()
        .ForMember(d => d.ProjId, op => op.MapFrom(s => s.ProjectId));
    }
  }
}
