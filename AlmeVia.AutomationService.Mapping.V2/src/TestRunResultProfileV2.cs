/*
 * Two AutoMapper maps for test run results. One turns a stored result into a response, renaming
 * Seq, StatusCode and IsStoppedOnFail. The other applies a patch request onto a result and changes
 * only the patchable fields.
 */
using AutoMapper;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using qa = ZALNETIA.Common.Domain;

namespace AlmeVia.AutomationService.Mapping.V2
{
    public class TestRunResultProfileV2 : Profile
    {
        public TestRunResultProfileV2()
        {
            CreateMap<qa.TestRunResult, ResponseSingleRunResult>()
                .ForMember(d => d.SequenceNumber, o => o.MapFrom(s => s.Seq))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.StopOnFail, o => o.MapFrom(s => s.IsStoppedOnFail));

            // Ignored members keep whatever the destination already holds.
            CreateMap<RequestRunResultPatch, qa.TestRunResult>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestRunItemId, o => o.Ignore())
                .ForMember(d => d.TestRunId, o => o.Ignore())
                .ForMember(d => d.Seq, o => o.Ignore())
                .ForMember(d => d.IsStoppedOnFail, o => o.Ignore())
                .ForMember(d => d.StatusCode, o => {
                    // When StatusHasValue is false, StatusCode is left unchanged, so leaving out
                    // the status does not reset it.
                    o.Condition(s => s.StatusHasValue);
                    o.MapFrom(s => s.Status);
                })
                .ForMember(d => d.StepCriteria, o => {
                    // StepCriteria is copied only when StepCriteriaHasValue is true.
                    o.Condition(s => s.StepCriteriaHasValue);
                    o.MapFrom(s => s.StepCriteria);
                })
                .ForMember(d => d.TestStepId, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.IterationCnt, o => o.Ignore())
                .ForMember(d => d.IsTokenized, o => o.Ignore());
        }
    }

}
