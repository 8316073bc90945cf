/*
 * Plain data holders, nested inside JsonClasses, for test-run responses and save requests, with no
 * logic beyond auto-properties. Each response type pairs a Success flag and a Msg string, through
 * IResponse, with its own payload: a list of steps, columns, tests, attachments, lookup values or
 * linked items, or a single TestRun. Request types use nullable fields, so an unset value stays
 * null rather than reading as zero or false. No constructor creates the collection properties, so
 * they stay null until a caller or deserializer assigns them.
 */
namespace Lorbevel.TestRunnerData.Entity
{
	/// <summary>
	/// JsonClasses has no fields of its own; it only scopes the nested types, which outside code
	/// names as JsonClasses.GetStepsResponse and so on.
	/// </summary>
	public class JsonClasses
	{

		public JsonClasses()
		{

		}

		#region "Responses"

		/// <summary>
		/// IResponse has no access modifier inside a class, so it is private to JsonClasses and
		/// only the nested types can name it; outside code reaches Success and Msg through each
		/// concrete type's public properties.
		/// </summary>
		interface IResponse
		{
			bool Success { get; set; }
			string Msg { get; set; }
		}

		public class GetStepsResponse : IResponse
		{
			/// <summary>
			/// Recordstotal and Recordsfiltered are plain ints that nothing here ties to
			/// Data.Count, so whoever fills the response must set all three consistently.
			/// </summary>
			public int Recordstotal { get; set; }
			public int Recordsfiltered { get; set; }
			/// <summary>
			/// Data starts null, not empty, because the constructor leaves it unset.
			/// </summary>
			public System.Collections.Generic.List<StepDataItem> Data { get; set; }
			public bool Success { get; set; }
			public string Msg { get; set; }


			public GetStepsResponse()
			{

			}

		}

		/// <summary>
		/// Every field is non-nullable, so an unset number reads as 0, an unset flag as false, and
		/// an unset string as null.
		/// </summary>
		public class StepDataItem
		{
			public int Id { get; set; }
			public int Testrunitemid { get; set; }
			public int Seq { get; set; }
			public bool Isstoppedonfail { get; set; }
			public string Statuscode { get; set; }
			public string Stepname { get; set; }
			public string Expectedresult { get; set; }
			public string Actualresult { get; set; }
			public int Teststepid { get; set; }
			public int Projectid { get; set; }

			public int Iterationcnt { get; set; }
			public bool Istokenized { get; set; }
		}

		public class GetTestFieldsResponse : IResponse
		{
			public System.Collections.Generic.List<ColumnItem> Columns { get; set; }
			public bool Success { get; set; }
			public string Msg { get; set; }


			public GetTestFieldsResponse()
			{

			}

		}

		/// <summary>
		/// Same shape as GetTestFieldsResponse; the two differ only by type name.
		/// </summary>
		public class GetAllTestFieldsResponse : IResponse
		{
			public System.Collections.Generic.List<ColumnItem> Columns { get; set; }
			public bool Success { get; set; }
			public string Msg { get; set; }


			public GetAllTestFieldsResponse()
			{

			}

		}

		/// <summary>
		/// Nothing here checks Width, so zero or negative widths pass through unchanged.
		/// </summary>
		public class ColumnItem
		{
			public string Name { get; set; }
			public string Caption { get; set; }
			public int Width { get; set; }
			public bool Editable { get; set; }
		}

		public class GetTestsResponse : IResponse
		{
			public System.Collections.Generic.List<TestItem> Data { get; set; }
			public bool Success { get; set; }
			public string Msg { get; set; }


			public GetTestsResponse()
			{

			}
		}

		/// <summary>
		/// Dates here are non-nullable DateTime, so an unset date reads as DateTime.MinValue rather
		/// than null.
		/// </summary>
		public class TestItem
		{
			public int Testrunitemid { get; set; }
			public int Projectid { get; set; }
			public int Testsetid { get; set; }
			public int Testrunid { get; set; }
			public int Testid { get; set; }
			public string Testname { get; set; }
			public int Version { get; set; }
			public int Seq { get; set; }
			public string Statuscode { get; set; }
			public System.DateTime Datestarted { get; set; }
			public System.DateTime Datefinished { get; set; }
			/// <summary>
			/// Runtime and Runtimeformatted are stored separately and nothing keeps them in step;
			/// the same holds for Avgruntime and Avgruntimeformatted.
			/// </summary>
			public int Runtime { get; set; }
			public string Runtimeformatted { get; set; }
			public bool Isstoppedonfail { get; set; }
			public string Lastrunbyname { get; set; }
			public int Releaseid { get; set; }
			public string Releasename { get; set; }
			public int Testconfigid { get; set; }
			public string Configurationname { get; set; }
			public string Testsetname { get; set; }
			public int Avgruntime { get; set; }
			public string Avgruntimeformatted { get; set; }
			public string Foldername { get; set; }
			public string Testdescription { get; set; }
			public System.DateTime Lastrundate { get; set; }

			public int Iterationcnt { get; set; }
			public bool Istokenized { get; set; }
			public System.DateTime Testrunstarted { get; set; }

			public int Runbyuserid { get; set; }
			public string Runbyusername { get; set; }
			public string Lastrunstatus { get; set; }
			public int Statusupdatedby { get; set; }
			public string Statusupdatedbyusername { get; set; }
			public int Runbyhostid { get; set; }
			public string Testhost { get; set; }
			public bool Automated { get; set; }
			public string Filereport { get; set; }
			public string Filelog { get; set; }

			/// <summary>
			/// Custom field values keyed by string; null until assigned, and one dictionary cannot
			/// hold the same key twice.
			/// </summary>
			public System.Collections.Generic.Dictionary<string, string> Testcustomfields { get; set; }

		}

		/// <summary>
		/// Every field except Testrunitemid is nullable, so a request can leave any of them unset;
		/// Testrunitemid reads as 0 when not given.
		/// </summary>
		public class SaveTestRequest
		{
			public int? Seq { get; set; }
			public int? Runbyuserid { get; set; }
			public int? Runbyhostid { get; set; }
			public string Testname { get; set; }
			public string Statuscode { get; set; }
			public int? Testid { get; set; }
			public int Testrunitemid { get; set; }
			public int? Runtime { get; set; }
			public System.DateTime? Datelastrun { get; set; }
			public string Lastrunby { get; set; }
			public string Lastrunstatus { get; set; }
			public bool? Critical { get; set; }
			/// <summary>
			/// Steps starts null, and null and an empty list are distinct values to whoever reads
			/// this request.
			/// </summary>
			public System.Collections.Generic.List<TestStepItem> Steps { get; set; }

			/// <summary>
			/// As a nullable bool, SaveToTestLibrary has three states: null for unset, true and
			/// false.
			/// </summary>
			public bool? SaveToTestLibrary { get; set; }
		}

		/// <summary>
		/// Testrunresultid is the only non-nullable field here, so it reads as 0 when not given.
		/// </summary>
		public class TestStepItem
		{
			public int? Seq { get; set; }
			public string Stepname { get; set; }
			public string Statuscode { get; set; }
			public int? Teststepid { get; set; }
			public int Testrunresultid { get; set; }
			public string Expectedresult { get; set; }
			public string Actualresult { get; set; }
			public bool? Critical { get; set; }
		}

		public class SaveTestResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
		}

		/// <summary>
		/// Files starts null until assigned, like every other list payload in this region.
		/// </summary>
		public class GetAttachmentsResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
			public System.Collections.Generic.List<AttachmentItem> Files { get; set; }
		}

		public class AttachmentItem
		{
			public string Thumbnail { get; set; }
			public string Name { get; set; }
			public string Type { get; set; }
			public string Link { get; set; }
		}

		public class SaveFieldsResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
		}

		/// <summary>
		/// Run holds a single TestRun rather than a list and is null until assigned.
		/// </summary>
		public class GetRunResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
			public TestRun Run { get; set; }
		}

		public class TestRun
		{
			public int Id { get; set; }
			public int Testsetid { get; set; }
			public string Testsetname { get; set; }
			public bool Issequential { get; set; }
			public string Statuscode { get; set; }
			public string Executiontype { get; set; }
			public int Runtime { get; set; }
			public int Testconfigid { get; set; }
			public string Configurationname { get; set; }
			public int Releaseid { get; set; }
			public string Releasename { get; set; }
			public System.DateTime Datestarted { get; set; }
			public System.DateTime Datefinished { get; set; }
			/// <summary>
			/// Runningsince is the one nullable date in these responses, so it can hold null where
			/// the other dates read as DateTime.MinValue.
			/// </summary>
			public System.DateTime? Runningsince { get; set; }
		}

		public class SaveRunResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
		}


		public class GetUsersResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
			public System.Collections.Generic.List<User> Values { get; set; }
		}

		/// <summary>
		/// User and Host share the same Value and Caption shape, an int key with a display string.
		/// </summary>
		public class User
		{
			public int Value { get; set; }
			public string Caption { get; set; }
		}

		public class GetHostsResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
			public System.Collections.Generic.List<Host> Values { get; set; }
		}

		public class Host
		{
			public int Value { get; set; }
			public string Caption { get; set; }
		}

		public class StartStopRunResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
		}

		public class GetLinkedItemsResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
			public System.Collections.Generic.List<LinkedItem> Items { get; set; }
		}

		/// <summary>
		/// Children starts null, so a LinkedItem with no children may carry null rather than an
		/// empty list.
		/// </summary>
		public class LinkedItem
		{
			public string Title { get; set; }
			public string Entitycode { get; set; }
			public System.Collections.Generic.List<LinkedItemChild> Children { get; set; }
		}

		public class LinkedItemChild
		{
			public int Id { get; set; }
			public string Title { get; set; }
			public bool Isactive { get; set; }
			public string Linktype { get; set; }
			public string Status { get; set; }
		}

		public class SaveFieldsWidthResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
		}

		public class UpdateRunsByTestSetResponse : IResponse
		{
			public bool Success { get; set; }
			public string Msg { get; set; }
		}


		#endregion

	}
}
