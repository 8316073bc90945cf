/*
 * Mirrors TestStep's text, Seq, flag, audit and call-to-test fields, and adds TestVersionHistoryId
 * and TestStepId to tie the copy to a history entry and a step. It has no attributes, equality
 * overrides or methods, so two instances compare by reference.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestStepVersion : IProjectSpecificDomainEntity, IHasTitle, IEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IHasCreator, IIdentifiableEntity<int>
    {
        public int Id { get; set; }
        public int TestVersionHistoryId { get; set; }
        public int TestId { get; set; }
        public int TestStepId { get; set; }
        public string Title { get; set; }
        public int Seq { get; set; }
        public bool IsStoppedOnFail { get; set; }
        public string Step { get; set; }
        public string StepCriteria { get; set; }
        public string ExpectedResult { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public int CreateUserId { get; set; }
        public int UpdateUserId { get; set; }

        public string ScriptName { get; set; }
        /// <summary>
        /// NbrFiles is int here but int? on TestStep, and ScriptSourceId below is int? here but int
        /// there, so copying between the two needs a rule for null.
        /// </summary>
        public int NbrFiles { get; set; }
        public string CreateUserName { get; set; }
        public string UserName { get; set; }
        public int ProjectId { get; set; }
        public int? ScriptSourceId { get; set; }
        //Call To Test
        public int CallToTestId { get; set; }
        public string CallToTestTitle { get; set; }
        public Dictionary<string, string> CallToTestParams { get; set; }
    }
}
