/*
 * Registers AutoMapper maps between ZALNETIA domain objects and the test-runner JsonClasses types.
 * Each CreateMap stands alone, and any member not configured is mapped by matching name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using Lorbevel.TestRunnerData.Entity;
using static Lorbevel.TestRunnerData.Entity.JsonClasses;
using System.Net;

namespace Lorbevel.Mapping.Profiles
{
    public class TestRunnerDataProfile : Profile
    {
        public TestRunnerDataProfile()
        {
            CreateMap<TestRunItem, TestItem>()
                .ForMember(d => d.Testrunitemid, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Seq, o => o.MapFrom(s => s.SequenceNumber));

            CreateMap<TestRunResult, StepDataItem>()
                .ForMember(d => d.Stepname, o => o.MapFrom(s => s.Step))
                .ForMember(d => d.Iterationcnt, o => o.MapFrom(s => s.IterationCnt ?? 0));

            CreateMap<Metadata, ColumnItem>()
                .ForMember(d => d.Width, o => o.MapFrom(s => s.ColWidth));

            CreateMap<SaveTestComObject, SaveTestRequest>()
                .ForMember(d => d.SaveToTestLibrary, o => o.MapFrom(s => s.SaveStep))
                .ForMember(d => d.Steps, o => o.Ignore());
            CreateMap<TestStepComObject, TestStepItem>();

            // The file name is HTML-encoded as the display name and URL-encoded inside the link query, so
            // the link carries URL escapes, not entity escapes.
            CreateMap<FileAttachment, AttachmentItem>()
                .ForMember(d => d.Name, o => o.MapFrom(s => WebUtility.HtmlEncode(s.FileName)))
                .ForMember(d => d.Link, o => o.MapFrom(s => string.Format("/common/Logon.asp?WCI=tplQuickForms&WCE=UnzipAndDisplayFile&FKId={0}&FileName={1}&EntityCode={2}", s.FKId, WebUtility.UrlEncode(s.FileName), s.EntityCode)))
                .ForMember(d => d.Thumbnail, o => o.MapFrom(s => string.Format("/common/Logon.asp?WCI=tplQuickForms&WCE=UnzipAndDisplayFile&FKId={0}&FileName={1}&EntityCode={2}&Thumbnail=Y", s.FKId, WebUtility.UrlEncode(s.FileName), s.EntityCode)))
                .ForMember(d => d.Type, o => o.MapFrom(s => s.FileFormatCode));

            // Both names are fully qualified because the two imported namespaces each supply a
            // TestRun type, which would otherwise be ambiguous.
            CreateMap<ZALNETIA.Common.Domain.TestRun, Lorbevel.TestRunnerData.Entity.JsonClasses.TestRun>();
            CreateMap<Person, User>()
                .ForMember(d => d.Value, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Caption, o => o.MapFrom(s => $"{s.LastName}, {s.FirstName} {s.Mi}"));
            // Hosts fill the same Value/Caption pair as users, with Id as the value and HostName
            // as the caption.
            CreateMap<TestHost, Host>()
                .ForMember(d => d.Value, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Caption, o => o.MapFrom(s => s.HostName));
        }
    }
}
