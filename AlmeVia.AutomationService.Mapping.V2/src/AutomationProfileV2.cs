/*
 * Maps the Automation domain entity to the ResponseSingleAutomationV2 response with AutoMapper,
 * with RunMode taken from RunInplace. Params is left out of member mapping and rebuilt afterwards
 * as a key/value dictionary whose keys depend on the automation's agent.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.AutomationService.DTO.V2.Automation;
using System.Collections.Generic;

namespace AlmeVia.AutomationService.Mapping.V2
{
    public class AutomationProfileV2 : Profile
    {
        public AutomationProfileV2()
        {
            CreateMap<Automation, ResponseSingleAutomationV2>()
                .ForMember(d => d.Params, o => o.Ignore())
                .ForMember(d => d.RunMode, o => o.MapFrom(s => s.RunInplace))
                .AfterMap((source, destination) =>
                {
                    var parameters = new Dictionary<string, object>();

                    // Agent is compared by exact string, so an unlisted, differently spelled or
                    // null agent matches no case and yields an empty dictionary.
                    switch (source.Agent)
                    {
                        // Both Java runners share one key set, e.g. "TestNG (Selenium)" gives
                        // start_class, use_maven and custom_args.
                        case "JUnit (Selenium)":
                        case "TestNG (Selenium)":
                            parameters.Add("start_class", source.StartClass);
                            parameters.Add("use_maven", source.UseMaven);
                            parameters.Add("custom_args", source.CustomArgs);
                            break;
                        case "NUnit (Selenium)":
                            parameters.Add("test_fixture", source.TestFixture);
                            parameters.Add("custom_args", source.CustomArgs);
                            break;
                        case "TestComplete/TestExecute":
                            parameters.Add("entry_point", source.EntryPoint);
                            parameters.Add("custom_args", source.CustomArgs);
                            break;
                        case "ReadyAPI / SoapUI OS":
                            parameters.Add("test_suite", source.TestSuite);
                            parameters.Add("test_case", source.TestCase);
                            parameters.Add("report_type", source.ReportType);
                            parameters.Add("custom_args", source.CustomArgs);
                            break;
                    }

                    // Assigned after the switch on every path, so Params is never null after
                    // mapping.
                    destination.Params = parameters;
                });
        }
    }
}
