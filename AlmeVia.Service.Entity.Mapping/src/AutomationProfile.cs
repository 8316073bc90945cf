/*
 * Maps automation entities to and from their API request and response shapes with AutoMapper. The
 * agent-specific settings live in separate entity properties but travel over the API as one Params
 * dictionary with snake_case keys, and the agent string decides which keys belong to which agent.
 * The response map builds that dictionary in an AfterMap step. The three request maps copy
 * ordinary members first and then call AfterMapParams to write dictionary values back into
 * properties. Post starts from fixed defaults, Put clears every agent field before applying the
 * dictionary, and Patch changes only the keys the request supplies.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Automations;
using System;
using System.Collections.Generic;

namespace AlmeVia.Service.Entity.Mapping
{
	public class AutomationProfile : Profile
	{
		public AutomationProfile()
		{
			// Params is ignored here because the AfterMap below always replaces it with a
			// dictionary built from the agent-specific properties.
			CreateMap<Automation, ResponseAutomationSingle>()
				.ForMember(d => d.Params, o => { o.Ignore(); })
				.ForMember(d => d.RunMode, o =>
				{
					o.MapFrom(s => s.RunInplace);
				})
				.AfterMap((source, destination) =>
				{
					// A new dictionary is created on each mapping, so an agent that no case
					// matches still gets an empty Params rather than null.
					IDictionary<string, object> sourceParams = new Dictionary<string, object>();
					// Agent strings are matched exactly and case-sensitively, and they must stay
					// identical to the cases in AfterMapParams or the values will not round-trip.
					switch (source.Agent)
					{
						// Example: a JUnit automation with StartClass "Main", UseMaven true and no
						// CustomArgs yields three entries: start_class "Main", use_maven true and
						// custom_args null, because keys are added even when their values are
						// null.
						case "JUnit (Selenium)":
						case "TestNG (Selenium)":
							sourceParams.Add("start_class", source.StartClass);
							sourceParams.Add("use_maven", source.UseMaven);
							sourceParams.Add("custom_args", source.CustomArgs);
							break;
						case "NUnit (Selenium)":
							sourceParams.Add("test_fixture", source.TestFixture);
							sourceParams.Add("custom_args", source.CustomArgs);
							break;
						case "TestComplete/TestExecute":
							sourceParams.Add("entry_point", source.EntryPoint);
							sourceParams.Add("custom_args", source.CustomArgs);
							break;
						case "ReadyAPI / SoapUI OS":
							sourceParams.Add("test_suite", source.TestSuite);
							sourceParams.Add("test_case", source.TestCase);
							sourceParams.Add("report_type", source.ReportType);
							sourceParams.Add("custom_args", source.CustomArgs);
							break;
					}
					destination.Params = sourceParams;
				});

			// On create, IsActive is forced to true and UseMaven to false. The other agent fields
			// are ignored, so they keep the new object's defaults unless AfterMapParams finds
			// matching keys.
			CreateMap<RequestAutomationPost, Automation>()
				.ForMember(d => d.Id, o => { o.Ignore(); })
				.ForMember(d => d.AttachmentId, o => { o.Ignore(); })
				.ForMember(d => d.IsActive, o => { o.MapFrom(s => true); })
				.ForMember(d => d.Attachment, o => { o.Ignore(); })
				.ForMember(d => d.DateCreated, o => { o.Ignore(); })
				.ForMember(d => d.DateOpened, o => { o.Ignore(); })
				.ForMember(d => d.DateUpdated, o => { o.Ignore(); })
				.ForMember(d => d.CreateUserId, o => { o.Ignore(); })
				.ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
				.ForMember(d => d.UserName, o => { o.Ignore(); })
				.ForMember(d => d.FileName, o => { o.Ignore(); })
				.ForMember(d => d.OpenedByName, o => { o.Ignore(); })
				.ForMember(d => d.ScriptName, o => { o.Ignore(); })
				.ForMember(d => d.FileFormatCode, o => { o.Ignore(); })
				.ForMember(d => d.RunInplaceDescription, o => { o.Ignore(); })
				.ForMember(d => d.RunInplace, o => { o.MapFrom(s => s.RunMode); })
				.ForMember(d => d.StartClass, o => { o.Ignore(); })
				.ForMember(d => d.UseMaven, o => { o.MapFrom(s => false); })
				.ForMember(d => d.CustomArgs, o => { o.Ignore(); })
				.ForMember(d => d.TestFixture, o => { o.Ignore(); })
				.ForMember(d => d.EntryPoint, o => { o.Ignore(); })
				.ForMember(d => d.TestSuite, o => { o.Ignore(); })
				.ForMember(d => d.TestCase, o => { o.Ignore(); })
				.ForMember(d => d.ReportType, o => { o.Ignore(); })
				.ForMember(d => d.LinkName, o => { o.Ignore(); })
				.AfterMap((source, destination) =>
				{
					AfterMapParams(source.Params, source.Agent, destination);
				});

			// On full update, every agent field is first reset to null or false. Settings that
			// belonged to a previous agent are therefore cleared even when the new Params omit
			// them.
			CreateMap<RequestAutomationPut, Automation>()
				.ForMember(d => d.Id, o => { o.Ignore(); })
				.ForMember(d => d.AttachmentId, o => { o.Ignore(); })
				.ForMember(d => d.IsActive, o => { o.Ignore(); })
				.ForMember(d => d.Attachment, o => { o.Ignore(); })
				.ForMember(d => d.DateCreated, o => { o.Ignore(); })
				.ForMember(d => d.DateOpened, o => { o.Ignore(); })
				.ForMember(d => d.DateUpdated, o => { o.Ignore(); })
				.ForMember(d => d.CreateUserId, o => { o.Ignore(); })
				.ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
				.ForMember(d => d.UserName, o => { o.Ignore(); })
				.ForMember(d => d.FileName, o => { o.Ignore(); })
				.ForMember(d => d.OpenedByName, o => { o.Ignore(); })
				.ForMember(d => d.ScriptName, o => { o.Ignore(); })
				.ForMember(d => d.FileFormatCode, o => { o.Ignore(); })
				.ForMember(d => d.RunInplaceDescription, o => { o.Ignore(); })
				.ForMember(d => d.LinkName, o => { o.Ignore(); })
				.ForMember(d => d.RunInplace, o => { o.MapFrom(s => s.RunMode); })
				.ForMember(d => d.StartClass, o => { o.MapFrom(s => default(string)); })
				.ForMember(d => d.UseMaven, o => { o.MapFrom(s => false); })
				.ForMember(d => d.CustomArgs, o => { o.MapFrom(s => default(string)); })
				.ForMember(d => d.TestFixture, o => { o.MapFrom(s => default(string)); })
				.ForMember(d => d.EntryPoint, o => { o.MapFrom(s => default(string)); })
				.ForMember(d => d.TestSuite, o => { o.MapFrom(s => default(string)); })
				.ForMember(d => d.TestCase, o => { o.MapFrom(s => default(string)); })
				.ForMember(d => d.ReportType, o => { o.MapFrom(s => default(string)); })
				.AfterMap((source, destination) =>
				{
					// Passing true makes AfterMapParams also reset any key missing from Params,
					// which keeps the full-replace behavior.
					AfterMapParams(source.Params, source.Agent, destination, true);
				});

			// On partial update, all agent fields are ignored, so the values already on the entity
			// survive and only keys present in Params overwrite them.
			CreateMap<RequestAutomationPatch, Automation>()
				.ForMember(d => d.Id, o => { o.Ignore(); })
				.ForMember(d => d.AttachmentId, o => { o.Ignore(); })
				.ForMember(d => d.IsActive, o => { o.Ignore(); })
				.ForMember(d => d.Attachment, o => { o.Ignore(); })
				.ForMember(d => d.DateCreated, o => { o.Ignore(); })
				.ForMember(d => d.DateOpened, o => { o.Ignore(); })
				.ForMember(d => d.DateUpdated, o => { o.Ignore(); })
				.ForMember(d => d.CreateUserId, o => { o.Ignore(); })
				.ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
				.ForMember(d => d.UserName, o => { o.Ignore(); })
				.ForMember(d => d.FileName, o => { o.Ignore(); })
				.ForMember(d => d.OpenedByName, o => { o.Ignore(); })
				.ForMember(d => d.ScriptName, o => { o.Ignore(); })
				.ForMember(d => d.FileFormatCode, o => { o.Ignore(); })
				.ForMember(d => d.RunInplaceDescription, o => { o.Ignore(); })
				.ForMember(d => d.LinkName, o => { o.Ignore(); })
				.ForMember(d => d.RunInplace, o => { o.MapFrom(s => s.RunMode); })
				.ForMember(d => d.StartClass, o => { o.Ignore(); })
				.ForMember(d => d.UseMaven, o => { o.Ignore(); })
				.ForMember(d => d.CustomArgs, o => { o.Ignore(); })
				.ForMember(d => d.TestFixture, o => { o.Ignore(); })
				.ForMember(d => d.EntryPoint, o => { o.Ignore(); })
				.ForMember(d => d.TestSuite, o => { o.Ignore(); })
				.ForMember(d => d.TestCase, o => { o.Ignore(); })
				.ForMember(d => d.ReportType, o => { o.Ignore(); })
				.AfterMap((source, destination) =>
				{
					AfterMapParams(source.Params, source.Agent, destination);
				});
		}

		/// <summary>
		/// Copies recognized Params entries for the given agent onto the entity. When
		/// overwriteNotDefinedFields is true, absent keys reset their property to null, or to false
		/// for UseMaven; when it is false, they leave the property unchanged.
		/// </summary>
		private void AfterMapParams(object sourceParams, string sourceAgent, Automation destination, bool overwriteNotDefinedFields = false)
		{
			// Only a Dictionary<string, object> is processed, so null or any other runtime type
			// returns without touching the entity.
			var jsonParams = sourceParams as Dictionary<string, object>;

			if (jsonParams == null)
				return;

			// An agent string that matches no case leaves the entity unchanged.
			switch (sourceAgent)
			{
				case "JUnit (Selenium)":
				case "TestNG (Selenium)":
					// String values are cast directly, so each value must be a string or null; a
					// number or other object throws InvalidCastException.
					if (jsonParams.ContainsKey("start_class"))
						destination.StartClass = (string)jsonParams["start_class"];
					else if (overwriteNotDefinedFields)
						destination.StartClass = default(string);
					// Convert.ToBoolean accepts a bool, the strings "true" and "false" in any
					// case, or a number where nonzero means true. A null value gives false, and
					// other strings such as "yes" throw FormatException.
					if (jsonParams.ContainsKey("use_maven"))
						destination.UseMaven = Convert.ToBoolean(jsonParams["use_maven"]);
					else if (overwriteNotDefinedFields)
						destination.UseMaven = false;
					// custom_args is handled by every agent case, so it is read the same way
					// whichever agent is set.
					if (jsonParams.ContainsKey("custom_args"))
						destination.CustomArgs = (string)jsonParams["custom_args"];
					else if (overwriteNotDefinedFields)
						destination.CustomArgs = default(string);
					break;
				case "NUnit (Selenium)":
					// NUnit uses only test_fixture and custom_args; start_class or use_maven keys
					// sent with this agent are ignored.
					if (jsonParams.ContainsKey("test_fixture"))
						destination.TestFixture = (string)jsonParams["test_fixture"];
					else if (overwriteNotDefinedFields)
						destination.TestFixture = default(string);
					if (jsonParams.ContainsKey("custom_args"))
						destination.CustomArgs = (string)jsonParams["custom_args"];
					else if (overwriteNotDefinedFields)
						destination.CustomArgs = default(string);
					break;
				case "TestComplete/TestExecute":
					// TestComplete reads entry_point plus the shared custom_args.
					if (jsonParams.ContainsKey("entry_point"))
						destination.EntryPoint = (string)jsonParams["entry_point"];
					else if (overwriteNotDefinedFields)
						destination.EntryPoint = default(string);
					if (jsonParams.ContainsKey("custom_args"))
						destination.CustomArgs = (string)jsonParams["custom_args"];
					else if (overwriteNotDefinedFields)
						destination.CustomArgs = default(string);
					break;
				// ReadyAPI is the only agent with four keys, and each one is read and reset
				// independently of the others.
				case "ReadyAPI / SoapUI OS":
					if (jsonParams.ContainsKey("test_suite"))
						destination.TestSuite = (string)jsonParams["test_suite"];
					else if (overwriteNotDefinedFields)
						destination.TestSuite = default(string);
					if (jsonParams.ContainsKey("test_case"))
						destination.TestCase = (string)jsonParams["test_case"];
					else if (overwriteNotDefinedFields)
						destination.TestCase = default(string);
					if (jsonParams.ContainsKey("report_type"))
						destination.ReportType = (string)jsonParams["report_type"];
					else if (overwriteNotDefinedFields)
						destination.ReportType = default(string);
					if (jsonParams.ContainsKey("custom_args"))
						destination.CustomArgs = (string)jsonParams["custom_args"];
					else if (overwriteNotDefinedFields)
						destination.CustomArgs = default(string);
					break;
			}
		}
	}
}
