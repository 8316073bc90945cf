/*
 * Response DTO describing one test step; the get, patch and post single-step requests declare it
 * as their reply type. Besides the fields a caller can set, it carries the owning TestId, creation
 * and update times, user ids and names, a file count, the called test's title and a Type string.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using ralbeRio.Service.Entity.Common.Interfaces;
	using ZALNETIA.Common.Domain;
	using ServiceStack.ServiceHost;

	[DataContract]
	[Api]
	public class TestStepResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IRelatedTo<TestStep>
	{
		/// <summary>
		/// Id here holds the step's own id, while the owning test's id is in TestId; in the request
		/// DTOs, Id names the test instead.
		/// </summary>
		[DataMember(Name = "Id")]
		public int Id { get; set; }

		[DataMember(Name = "TestId")]
		public int TestId { get; set; }

		[DataMember(Name = "Seq")]
		public int Seq { get; set; }

		[DataMember(Name = "IsStoppedOnFail")]
		public bool IsStoppedOnFail { get; set; }

		[DataMember(Name = "Step")]
		public string Step { get; set; }

		[DataMember(Name = "ExpectedResult")]
		public string ExpectedResult { get; set; }

		[DataMember(Name = "DateCreated")]
		public DateTime DateCreated { get; set; }

		[DataMember(Name = "DateUpdated")]
		public DateTime DateUpdated { get; set; }

		[DataMember(Name = "CreateUserId")]
		public int CreateUserId { get; set; }

		[DataMember(Name = "UpdateUserId")]
		public int UpdateUserId { get; set; }

		[DataMember(Name = "ScriptName")]
		public string ScriptName { get; set; }

		[DataMember(Name = "NbrFiles")]
		public int NbrFiles { get; set; }

		[DataMember(Name = "CreateUserName")]
		public string CreateUserName { get; set; }

		[DataMember(Name = "UserName")]
		public string UserName { get; set; }

		[DataMember(Name = "ProjectId")]
		public int ProjectId { get; set; }

		/// <summary>
		/// ScriptSourceId is non-nullable here, although the patch requests accept it as int?.
		/// </summary>
		[DataMember(Name = "ScriptSourceId")]
		public int ScriptSourceId { get; set; }

		[DataMember(Name = "CallToTestId")]
		public int CallToTestId { get; set; }

		[DataMember(Name = "CallToTestTitle")]
		public string CallToTestTitle { get; set; }

		[DataMember(Name = "Type")]
		public string Type { get; set; }

		[DataMember(Name = "StepCriteria")]
		public string StepCriteria { get; set; }

		[DataMember(Name = "TestParams")]
		[Description("Represents a dictionary of parameter's values accessed by names")]
		public Dictionary<string, string> TestParams { get; set; }
	}
}
