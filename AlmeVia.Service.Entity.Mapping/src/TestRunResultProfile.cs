using AutoMapper;
using AlmeVia.Service.Entity.Common;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.TestRunItems;

namespace AlmeVia.Service.Entity.Mapping
{
    public class TestRunResultProfile : Profile
    {
        public TestRunResultProfile()
        {
            CreateMap<TestStepItem, TestRunResult>()
                .ForMember(d => d.StatusCode, o => { o.Condition(s => s.StatusCode != null); })
                .ForMember(d => d.ExpectedResult, o => { o.Condition(s => s.ExpectedResult != null); })
                .ForMember(d => d.ActualResult, o => { o.Condition(s => s.ActualResult != null); })
                .ForMember(d => d.IsStoppedOnFail, o => { o.MapFrom(s => s.Critical); o.Condition(s => s.Critical.HasValue); })
                .ForMember(d => d.Step, o => { o.MapFrom(s => s.StepName); o.Condition(s => s.StepName != null); })

                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore())
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.TestRunItemId, o => o.Ignore())
                .ForMember(d => d.TestStepId, o => o.Ignore())
                .ForMember(d => d.TestRunId, o => o.Ignore())
                ;
        }
    }
}
