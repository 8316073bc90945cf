using System.Collections.Generic;
using AutoMapper;
using ServiceStack.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Writes the called test's parameters of a step version into the history table as JSON text,
    /// the form TestStepProfile stores them in; null stays null.
    /// </summary>
    public class StringDictSerializer : IValueResolver<TestStepVersion, TableTestStepsVersionHistory, string>
    {
        public string Resolve(TestStepVersion source, TableTestStepsVersionHistory destination, string destMember, ResolutionContext context)
        {
            return source.CallToTestParams == null ? null : source.CallToTestParams.ToJson();
        }
    }

    /// <summary>
    /// Reads the JSON text of the history table back; empty or unreadable text gives null.
    /// </summary>
    public class StringDictDeserializer : IValueResolver<TableTestStepsVersionHistory, TestStepVersion, Dictionary<string, string>>
    {
        public Dictionary<string, string> Resolve(TableTestStepsVersionHistory source, TestStepVersion destination, Dictionary<string, string> destMember, ResolutionContext context)
        {
            return string.IsNullOrEmpty(source.CallToTestParams) ? null : source.CallToTestParams.FromJsonSafe<Dictionary<string, string>>();
        }
    }

    /// <summary>
    /// Same as StringDictSerializer, for the history view record.
    /// </summary>
    public class ViewStringDictSerializer : IValueResolver<TestStepVersion, ViewTestStepsVersionHistory, string>
    {
        public string Resolve(TestStepVersion source, ViewTestStepsVersionHistory destination, string destMember, ResolutionContext context)
        {
            return source.CallToTestParams == null ? null : source.CallToTestParams.ToJson();
        }
    }

    /// <summary>
    /// Same as StringDictDeserializer, for the history view record.
    /// </summary>
    public class ViewStringDictDeserializer : IValueResolver<ViewTestStepsVersionHistory, TestStepVersion, Dictionary<string, string>>
    {
        public Dictionary<string, string> Resolve(ViewTestStepsVersionHistory source, TestStepVersion destination, Dictionary<string, string> destMember, ResolutionContext context)
        {
            return string.IsNullOrEmpty(source.CallToTestParams) ? null : source.CallToTestParams.FromJsonSafe<Dictionary<string, string>>();
        }
    }
}
