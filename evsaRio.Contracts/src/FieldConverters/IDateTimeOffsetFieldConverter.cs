/*
 * A field converter that also exposes a settable Jira time offset as a TimeSpan.
 */
using System;

namespace evsaRio.Contracts.FieldConverters
{
    public interface IDateTimeOffsetFieldConverter : IFieldConverter
    {
        TimeSpan JiraTimeOffset { get; set; }
    }
}
