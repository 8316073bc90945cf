/*
 * PATCH request for one test run item. Status, DateStarted, DateFinished and RunTime are kept in a
 * private dictionary, and each HasValue flag reports whether that property was assigned, the same
 * scheme as the host PATCH request. Three of these fields are value types, so an unset getter
 * returns 0 or DateTime.MinValue rather than null. For them the flags are the only way to tell
 * "not sent" from a real zero. Step changes travel in TestRunResults as RequestRunResultPatch
 * objects, which track their own fields the same way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestRunItem
{
    /// <summary>
    /// Internal and separate from the public TestHost IRequestWrite of the same name. RunId and
    /// HostId are satisfied by the base class path properties.
    /// </summary>
    internal interface IRequestWrite
    {
        int RunId { get; set; }
        int HostId { get; set; }

        string Status { get; set; }
        DateTime DateStarted { get; set; }
        DateTime DateFinished { get; set; }
        int RunTime { get; set; }
    }

    public class RequestRunItemPatchBase : RequestRunItemBase, IReturn<ResponseSingleRunItemBase>, IReturn, IRequestWrite
    {
        // Documentation, see http://tools.ietf.org/html/rfc5789

        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        /// <summary>
        /// Only these four fields are tracked; the address values come from RequestRunItemBase.
        /// </summary>
        private enum FieldsEnum
        {
            Status, DateStarted, DateFinished, RunTime
        }

        private IDictionary<FieldsEnum, object> Patch { get { return _patchList;} }
                
        public string Status
        {
            get
            {
                object val;
                // A stored null and an absent key both give null; StatusHasValue separates them.
                return Patch.TryGetValue(FieldsEnum.Status, out val) ? (string)val: null;
            }
            set { Patch[FieldsEnum.Status] = value; }
        }

        [IgnoreDataMember]
        public bool StatusHasValue { get { return Patch.ContainsKey(FieldsEnum.Status); } }

        public DateTime DateStarted
        {
            get
            {
                object val;
                // Unset returns default(DateTime), DateTime.MinValue, which cannot be told from an
                // explicit MinValue without DateStartedHasValue.
                return Patch.TryGetValue(FieldsEnum.DateStarted, out val) ? (DateTime)val : default(DateTime);
            }
            // The value is boxed as object. The getter's unboxing cast relies on the setter being
            // the only writer of this key.
            set { Patch[FieldsEnum.DateStarted] = value; }
        }

        [IgnoreDataMember]
        public bool DateStartedHasValue { get { return Patch.ContainsKey(FieldsEnum.DateStarted); } }

        public DateTime DateFinished
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.DateFinished, out val) ? (DateTime)val : default(DateTime);
            }
            set { Patch[FieldsEnum.DateFinished] = value; }
        }

        [IgnoreDataMember]
        public bool DateFinishedHasValue { get { return Patch.ContainsKey(FieldsEnum.DateFinished); } }

        public int RunTime
        {
            get
            {
                object val;
                // Reads 0 both when unset and when set to 0. Setting RunTime = 0 makes
                // RunTimeHasValue true, while a new request reads 0 with the flag false.
                return Patch.TryGetValue(FieldsEnum.RunTime, out val) ? (int)val : default(int);
            }
            set { Patch[FieldsEnum.RunTime] = value; }
        }

        [IgnoreDataMember]
        public bool RunTimeHasValue { get { return Patch.ContainsKey(FieldsEnum.RunTime); } }

        /// <summary>
        /// Plain property, not tracked in the dictionary; it stays null when never assigned.
        /// </summary>
        public RequestRunResultPatch[] TestRunResults { get; set; }
    }

    /// <summary>
    /// Patch data for one test step, nested inside the run item PATCH request. All five fields are
    /// strings, so unset ones read null and the HasValue flags separate an explicit null from an
    /// absent field. It carries no SequenceNumber or other step key of its own.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RequestRunResultPatch
    {
        // As a complex type within a DTO, DON'T derive this from IReturn, etc.

        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        /// <summary>
        /// Tracks StepCriteria, which the step reply type ResponseSingleRunResult has no field for.
        /// </summary>
        private enum FieldsEnum
        {
            Status, ActualResult, Step, StepCriteria, ExpectedResult
        }

        private IDictionary<FieldsEnum, object> Patch { get { return _patchList; } }

        public string Status
        {
            get
            {
                object val;
                // A stored null and an absent key both give null; check StatusHasValue to tell
                // them apart.
                return Patch.TryGetValue(FieldsEnum.Status, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.Status] = value; }
        }

        [IgnoreDataMember]
        public bool StatusHasValue { get { return Patch.ContainsKey(FieldsEnum.Status); } }

        public string ActualResult
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.ActualResult, out val) ? (string) val : null;
            }
            // Setting ActualResult to null still adds the key, so ActualResultHasValue becomes
            // true.
            set { Patch[FieldsEnum.ActualResult] = value; }
        }

        [IgnoreDataMember]
        public bool ActualResultHasValue { get { return Patch.ContainsKey(FieldsEnum.ActualResult); } }

        public string Step
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.Step, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.Step] = value; }
        }

        [IgnoreDataMember]
        public bool StepHasValue { get { return Patch.ContainsKey(FieldsEnum.Step); } }

        public string StepCriteria
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.StepCriteria, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.StepCriteria] = value; }
        }

        [IgnoreDataMember]
        public bool StepCriteriaHasValue { get { return Patch.ContainsKey(FieldsEnum.StepCriteria); } }

        public string ExpectedResult
        {
            get
            {
                object val;
                return Patch.TryGetValue(FieldsEnum.ExpectedResult, out val) ? (string)val : null;
            }
            set { Patch[FieldsEnum.ExpectedResult] = value; }
        }

        [IgnoreDataMember]
        public bool ExpectedResultHasValue { get { return Patch.ContainsKey(FieldsEnum.ExpectedResult); } }
    }
}
