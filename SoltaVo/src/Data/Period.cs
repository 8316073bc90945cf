using System;
using System.Globalization;
using System.Xml.Serialization;

namespace SoltaVo.Data
{
    /// <summary>
    /// A work period. Start and end are kept as the strings the editor writes ("hh:mm AM/PM",
    /// e.g. "01:00 AM"). The settings editor (Config) uses this same class.
    /// </summary>
    public class Period
    {
        private static readonly string[] TimeFormats = { "hh:mm tt", "h:mm tt", "HH:mm", "H:mm", "HH:mm:ss" };

        private string m_StartTime;
        private string m_EndTime;

        public Period() : base()
        {
        }

        [XmlAttribute]
        public string StartTime { get => m_StartTime; set => m_StartTime = value; }

        [XmlAttribute]
        public string EndTime { get => m_EndTime; set => m_EndTime = value; }

        /// <summary>
        /// True when the time of day of the given moment lies in the period, ends included. A
        /// period whose end is before its start runs over midnight (e.g. 11:00 PM to 02:00 AM). A
        /// bound that does not parse makes the period never match.
        /// </summary>
        public bool Contains(DateTime time)
        {
            TimeSpan start;
            TimeSpan end;
            if (!TryParseTime(m_StartTime, out start) || !TryParseTime(m_EndTime, out end))
            {
                return false;
            }

            var now = time.TimeOfDay;
            if (start <= end)
            {
                return now >= start && now <= end;
            }

            return now >= start || now <= end;
        }

        private static bool TryParseTime(string value, out TimeSpan time)
        {
            DateTime parsed;
            if (!string.IsNullOrWhiteSpace(value) &&
                DateTime.TryParseExact(value.Trim(), TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
            {
                time = parsed.TimeOfDay;
                return true;
            }

            time = TimeSpan.Zero;
            return false;
        }
    }
}
