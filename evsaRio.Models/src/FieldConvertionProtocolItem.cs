using NLog;

namespace evsaRio.Models
{
    /// <summary>
    /// One line of the field conversion protocol, later written to the connect's log.
    /// </summary>
    public class FieldConvertionProtocolItem
    {
        public LogLevel LogLevel { get; set; }
        public string Message { get; set; }
    }
}
