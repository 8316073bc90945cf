/*
 * Registers AutoMapper maps in both directions between the data-object TestStep and the domain
 * TestStep, renaming TestStepId to Id, turning the "Y"/"N" IsStoppedOnFail flag into a boolean and
 * treating a file count of 0 as null.
 */
using System;
using AutoMapper;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.Mapping
{
    public class TestStepProfile:Profile
    {
        public TestStepProfile()
        {
                 // A NbrFiles of 0 becomes null, while 3 stays 3. IsStoppedOnFail is true only for
                 // "Y" or "y". The expanded text, user name, project and call-to-test members have
                 // no source here and are left unset.
                 CreateMap<TestStep, ZALNETIA.Common.Domain.TestStep>()
                .ForMember(x => x.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : s.NbrFiles))
                .ForMember(x => x.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail.ToLower() == "y" ? true : false))
                .ForMember(x => x.Id, o => o.MapFrom(s => s.TestStepId))
                .ForMember(x => x.Steps, o => o.Ignore())
                .ForMember(x => x.StepCriteria, o => o.Ignore())
                .ForMember(x => x.StepsExpanded, o => o.Ignore())
                .ForMember(x => x.ExpectedResultExpanded, o => o.Ignore())
                .ForMember(x => x.CreateUserName, o => o.Ignore())
                .ForMember(x => x.UserName, o => o.Ignore())
                .ForMember(x => x.ProjectId, o => o.Ignore())
                .ForMember(x => x.CallToTestTitle, o => o.Ignore())
                .ForMember(x => x.CallToTestParams, o => o.Ignore());






                // A null NbrFiles is written as 0, so null and 0 look the same after a round trip.
                CreateMap<ZALNETIA.Common.Domain.TestStep, TestStep>()
                    .ForMember(x => x.TestStepId, o => o.MapFrom(s => s.Id))
                    .ForMember(x => x.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                    .ForMember(x => x.IsStoppedOnFail, o => o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"));
        }
    }
}
