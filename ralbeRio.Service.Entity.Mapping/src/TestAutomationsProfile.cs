/*
 * Registers three AutoMapper maps for a test's automations: the stored automation to a response, a
 * post request to a new automation, and a patch request onto a stored one. Neither request map
 * takes FileName from the request.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.TestAutomations;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// Maps the automations of a test. The requests' Id is the test id and a patch's AutomationId the automation's own;
    /// the stored file is answered as FileId, FileName and FileFormatCode.
    /// </summary>
    public class TestAutomationsProfile : Profile
    {
        /// <summary>
        /// In the patch map, reference members are skipped only when null and nullable ones only
        /// when they have no value. So Title "" replaces the stored title, while TimeOut null keeps
        /// it. Members not listed map by name, without a condition.
        /// </summary>
        public TestAutomationsProfile()
        {
            // A missing attachment or timeout is answered as 0, so these response members never
            // hold null, and 0 can also mean nothing was stored.
            CreateMap<Automation, TestAutomationsResponse>()
                .ForMember(d => d.FileId, o => o.MapFrom(s => s.AttachmentId ?? 0))
                .ForMember(d => d.TimeOut, o => o.MapFrom(s => s.TimeOut ?? 0));

            // Id is ignored, leaving the destination's value, because the request's Id names the
            // test.
            CreateMap<TestAutomationsPostRequest, Automation>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.FileName, o => o.Ignore());

            // Only supplied fields are copied onto the stored automation.
            CreateMap<TestAutomationsPatchRequest, Automation>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.AutomationId))
                .ForMember(d => d.TestId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.FileName, o => o.Ignore())
                .ForMember(d => d.Agent, o => o.Condition(s => s.Agent != null))
                .ForMember(d => d.TimeOut, o => o.Condition(s => s.TimeOut.HasValue))
                .ForMember(d => d.EntryPoint, o => o.Condition(s => s.EntryPoint != null))
                .ForMember(d => d.IsActive, o => o.Condition(s => s.IsActive.HasValue))
                .ForMember(d => d.Title, o => o.Condition(s => s.Title != null))
                .ForMember(d => d.StartClass, o => o.Condition(s => s.StartClass != null))
                .ForMember(d => d.UseMaven, o => o.Condition(s => s.UseMaven.HasValue))
                .ForMember(d => d.TestFixture, o => o.Condition(s => s.TestFixture != null))
                .ForMember(d => d.RunInplace, o => o.Condition(s => s.RunInplace.HasValue))
                .ForMember(d => d.TestSuite, o => o.Condition(s => s.TestSuite != null))
                .ForMember(d => d.TestCase, o => o.Condition(s => s.TestCase != null))
                .ForMember(d => d.ReportType, o => o.Condition(s => s.ReportType != null))
                .ForMember(d => d.CustomArgs, o => o.Condition(s => s.CustomArgs != null));
        }
    }
}
