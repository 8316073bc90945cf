/*
 * Sets up AutoMapper conversions between the domain TestRunResult and the UI shapes, mapping
 * domain results out to single and list responses and mapping patch and post requests back onto
 * the domain type.
 */
using AutoMapper;

using ZALNETIA.Common.Domain;

using ralbeRio.Service.Entity.TestRunner.TestRunResult;
using ralbeRio.Service.Entity.UI.TestRunResult;

namespace ralbeRio.Service.Entity.Mapping {
    public class TestRunResultProfile : Profile {
        public TestRunResultProfile() {
            CreateMap<ZALNETIA.Common.Domain.TestRunResult, TestRunResultResponseSingle>();

            // IterationCnt and IsTokenized are never taken from a patch request.
            CreateMap<TestRunResultPatchRequest, ZALNETIA.Common.Domain.TestRunResult>()
                .ForMember(d => d.IterationCnt, o => { o.Ignore(); })
                .ForMember(d => d.IsTokenized, o => { o.Ignore(); });

            // A post request also cannot supply Id.
            CreateMap<TestRunResultPostRequest, ZALNETIA.Common.Domain.TestRunResult>()
                .ForMember(d => d.Id, o => { o.Ignore(); })
                .ForMember(d => d.IterationCnt, o => { o.Ignore(); })
                .ForMember(d => d.IsTokenized, o => { o.Ignore(); });

        // A null IterationCnt becomes 0. Both file counts are not filled by this map.
        CreateMap<ZALNETIA.Common.Domain.TestRunResult, TestRunResultResponse>()
            .ForMember(d => d.StepName, o => { o.MapFrom(s => s.Step); })
            .ForMember(d => d.StepCriteria, o => { o.MapFrom(s => s.StepCriteria); })
            .ForMember(d => d.IterationCnt, o => { o.MapFrom(s => s.IterationCnt ?? 0); })
            .ForMember(d => d.NbrFilesTestStep, o => { o.Ignore(); })
            .ForMember(d => d.NbrFilesTestRunResult, o => { o.Ignore(); });
            }
    }
}
