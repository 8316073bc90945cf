/*
 * Registers every AutoMapper map the test endpoints use. Domain Test and TestStep objects become
 * v1 or v2 responses, and POST, PUT and PATCH request objects become a Test. Step lists are
 * converted through the step maps registered alongside, so the test maps and step maps belong
 * together. The PATCH maps copy a member only when its request flag says it was sent and ignore
 * every other member.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Tests.V1;
using V2 = AlmeVia.Service.Entity.Tests.V2;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the test API objects (v1 and v2) and the Test domain type. The API
    /// names the status Status, the active flag Active, the steps TestSteps and the host
    /// DefaultHostId; the domain names them StatusCode, IsActive, TestStep and HostId. Custom field
    /// values travel through DtoMapperBase, so CustomFields is ignored here.
    /// </summary>
    public class TestProfile : Profile
    {
        /// <summary>
        /// Maps are looked up by exact source and destination type, so v1 and v2 objects each need
        /// their own entries even where the rules agree.
        /// </summary>
        public TestProfile()
        {
            // Responses. Steps are ordered as the test keeps them.
            CreateMap<Test, ResponseTestSingle>()
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.Active, o => o.MapFrom(s => s.IsActive))
                .ForMember(d => d.TestSteps, o => o.MapFrom(s => s.TestStep))
                .ForMember(d => d.__permissions, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // Step members are copied by name; permissions and call-to-test parameters are not
            // filled by this map.
            CreateMap<TestStep, ResponseTestStep>()
                .ForMember(d => d.__permissions, o => o.Ignore())
                .ForMember(d => d.CallToTestParams, o => o.Ignore());

            // Besides the v1 renames, v2 reads AvgRunTimeFormatted from the domain's
            // AvgRunTimeFormated and DefaultHostId from HostId.
            CreateMap<Test, V2.ResponseTestSingle>()
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.Active, o => o.MapFrom(s => s.IsActive))
                .ForMember(d => d.TestSteps, o => o.MapFrom(s => s.TestStep))
                .ForMember(d => d.AvgRunTimeFormatted, o => o.MapFrom(s => s.AvgRunTimeFormated))
                .ForMember(d => d.DefaultHostId, o => o.MapFrom(s => s.HostId))
                .ForMember(d => d.__permissions, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // Type is derived from CallToTestId: a step with CallToTestId 12 is "CallToTest", and
            // one with 0 or less is "Step".
            CreateMap<TestStep, V2.ResponseTestStep>()
                .ForMember(d => d.Type, o => o.MapFrom(s => s.CallToTestId > 0 ? "CallToTest" : "Step"))
                .ForMember(d => d.__permissions, o => o.Ignore())
                .ForMember(d => d.CallToTestParams, o => o.Ignore());

            // Steps sent with a test are new steps of it: a PUT or PATCH that sends steps replaces
            // the test's steps with them (TestManager.Update removes the steps left out).
            CreateMap<RequestTestStep, TestStep>()
                .ForMember(d => d.Id, o => o.Ignore());
            // A missing CallToTestId becomes 0, which the v2 response map later reports as "Step".
            CreateMap<V2.RequestTestStep, TestStep>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.CallToTestId, o => o.MapFrom(s => s.CallToTestId ?? 0));

            // POST and PUT: the whole test. A test is active unless the request says otherwise.
            CreateMap<RequestTestPost, Test>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.Active ?? true))
                .ForMember(d => d.TestStep, o => o.MapFrom(s => s.TestSteps))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // PUT follows the POST rules and replaces the whole test, so a PUT that omits Active
            // sets the test active, and one that omits FolderId sets FolderId to 0.
            CreateMap<RequestTestPut, Test>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.Active ?? true))
                .ForMember(d => d.TestStep, o => o.MapFrom(s => s.TestSteps))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // The v2 POST also carries DefaultHostId into the domain HostId; all other rules match
            // the v1 POST.
            CreateMap<V2.RequestTestPostV2, Test>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.Active ?? true))
                .ForMember(d => d.TestStep, o => o.MapFrom(s => s.TestSteps))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.CustomFields, o => o.Ignore());
            // Same rules as the v2 POST; unlike PATCH, every mapped member is overwritten whether
            // or not the request set it.
            CreateMap<V2.RequestTestPutV2, Test>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.Active ?? true))
                .ForMember(d => d.TestStep, o => o.MapFrom(s => s.TestSteps))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.HostId, o => o.MapFrom(s => s.DefaultHostId))
                .ForMember(d => d.CustomFields, o => o.Ignore());

            // PATCH: only the fields the request sent (its HasValue flags).
            CreateMap<RequestTestPatch, Test>()
                .ForMember(d => d.Title, o => { o.Condition(s => s.TitleHasValue); o.MapFrom(s => s.Title); })
                .ForMember(d => d.StatusCode, o => { o.Condition(s => s.StatusHasValue); o.MapFrom(s => s.Status); })
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.ActiveHasValue); o.MapFrom(s => s.Active); })
                .ForMember(d => d.AssigneeUserId, o => { o.Condition(s => s.AssigneeUserIdHasValue); o.MapFrom(s => s.AssigneeUserId); })
                .ForMember(d => d.Description, o => { o.Condition(s => s.DescriptionHasValue); o.MapFrom(s => s.Description); })
                .ForMember(d => d.ExecutionType, o => { o.Condition(s => s.ExecutionTypeHasValue); o.MapFrom(s => s.ExecutionType); })
                .ForMember(d => d.FolderId, o => { o.Condition(s => s.FolderIdHasValue); o.MapFrom(s => s.FolderId ?? 0); })
                .ForMember(d => d.OwnerUserId, o => { o.Condition(s => s.OwnerUserIdHasValue); o.MapFrom(s => s.OwnerUserId); })
                .ForMember(d => d.Priority, o => { o.Condition(s => s.PriorityHasValue); o.MapFrom(s => s.Priority); })
                .ForMember(d => d.TestStep, o => { o.Condition(s => s.TestStepsHasValue); o.MapFrom(s => s.TestSteps); })
                .ForMember(d => d.TestType, o => { o.Condition(s => s.TestTypeHasValue); o.MapFrom(s => s.TestType); })
                .ForMember(d => d.OriginalId, o => { o.Condition(s => s.OriginalIdHasValue); o.MapFrom(s => s.OriginalId); })
                .ForAllOtherMembers(o => o.Ignore());
            // This is the v1 PATCH map plus DefaultHostId. Each listed member is written only when
            // its HasValue flag is true, and ForAllOtherMembers ignores every member not listed. A
            // request that sends only Title therefore changes only Title, and a FolderId sent as
            // null is stored as 0.
            CreateMap<V2.RequestTestPatchV2, Test>()
                .ForMember(d => d.Title, o => { o.Condition(s => s.TitleHasValue); o.MapFrom(s => s.Title); })
                .ForMember(d => d.StatusCode, o => { o.Condition(s => s.StatusHasValue); o.MapFrom(s => s.Status); })
                .ForMember(d => d.IsActive, o => { o.Condition(s => s.ActiveHasValue); o.MapFrom(s => s.Active); })
                .ForMember(d => d.AssigneeUserId, o => { o.Condition(s => s.AssigneeUserIdHasValue); o.MapFrom(s => s.AssigneeUserId); })
                .ForMember(d => d.Description, o => { o.Condition(s => s.DescriptionHasValue); o.MapFrom(s => s.Description); })
                .ForMember(d => d.ExecutionType, o => { o.Condition(s => s.ExecutionTypeHasValue); o.MapFrom(s => s.ExecutionType); })
                .ForMember(d => d.FolderId, o => { o.Condition(s => s.FolderIdHasValue); o.MapFrom(s => s.FolderId ?? 0); })
                .ForMember(d => d.OwnerUserId, o => { o.Condition(s => s.OwnerUserIdHasValue); o.MapFrom(s => s.OwnerUserId); })
                .ForMember(d => d.Priority, o => { o.Condition(s => s.PriorityHasValue); o.MapFrom(s => s.Priority); })
                .ForMember(d => d.TestStep, o => { o.Condition(s => s.TestStepsHasValue); o.MapFrom(s => s.TestSteps); })
                .ForMember(d => d.TestType, o => { o.Condition(s => s.TestTypeHasValue); o.MapFrom(s => s.TestType); })
                .ForMember(d => d.OriginalId, o => { o.Condition(s => s.OriginalIdHasValue); o.MapFrom(s => s.OriginalId); })
                .ForMember(d => d.HostId, o => { o.Condition(s => s.DefaultHostIdHasValue); o.MapFrom(s => s.DefaultHostId); })
                .ForAllOtherMembers(o => o.Ignore());
        }
    }
}
