/*
 * Registers AutoMapper maps that turn a TestRunResult into its table row type or its view type,
 * and back again. On the way out, booleans become "Y"/"N" text flags and zero ids become null, and
 * the maps back undo both.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestRunResultProfile : Profile
    {
        public TestRunResultProfile()
        {
            CreateMap<TestRunResult, TableTestRunResult>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y": "N"))
                .ForMember(d => d.FormatVersion, o => o.Ignore());
            // Only the exact string "Y" reads as true, so null, "N" or "y" all give false.
            // IterationCnt, IsTokenized, ProjectId and TestRunId stay unset after reading a table
            // row.
            CreateMap<TableTestRunResult, TestRunResult>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.TestRunId, o => o.Ignore());

            CreateMap<TestRunResult, ViewTestRunResult>()
              .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"))
              .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId))
              .ForMember(d => d.TestRunId, o => o.MapFrom(s => s.TestRunId == 0 ? (int?)null : s.TestRunId))
              .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized ? "Y" : "N"));
            CreateMap<ViewTestRunResult, TestRunResult>()
                .ForMember(d => d.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail == "Y"))
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.IsTokenized, o => o.MapFrom(s => s.IsTokenized == "Y"))
                .ForMember(d => d.TestRunId, o => o.MapFrom(s => s.TestRunId ?? 0));
        }
    }
}
