using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using qacServiceManager.Logger;

namespace SoltaVo.Data
{
    /// <summary>
    /// Settings.xml as the service reads it: common settings and the jobs. The settings editor
    /// (Config.Data.Settings) writes the same file.
    /// </summary>
    public class Settings
    {
        private CommonSettings m_CommonSettings;
        private List<Job> m_Jobs;

        public Settings() : base()
        {
            m_CommonSettings = new CommonSettings();
            m_Jobs = new List<Job>();
        }

        public CommonSettings CommonSettings { get => m_CommonSettings; set => m_CommonSettings = value; }

        public List<Job> Jobs { get => m_Jobs; set => m_Jobs = value; }

        /// <summary>
        /// Deserializes a settings file (FileMode.Open throws if it does not exist). Parameters
        /// with no Type are taken as strings, and every job gets the given logger (may be null)
        /// for its scheduling messages.
        /// </summary>
        public static Settings ReadConfig(string file, NewLogger logger)
        {
            Settings settings;
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                var serializer = new XmlSerializer(typeof(Settings));
                settings = (Settings)serializer.Deserialize(fs);
            }

            foreach (Job j in settings.Jobs)
            {
                foreach (Parameter p in j.Parameters)
                {
                    if (string.IsNullOrEmpty(p.Type))
                    {
                        p.Type = "String";
                    }
                }

                j.Logger = logger;
            }

            return settings;
        }

        /// <summary>
        /// For the debug log: the common settings without the password, and one line per job.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            var c = m_CommonSettings ?? new CommonSettings();
            sb.AppendFormat("Settings: CheckInterval={0}, DebugMode={1}, SMTPServer={2}, UserName={3}, Password={4}, EmailSendFrom={5}, EmailDevSendTo={6}, ErrorEmailsTo={7}",
                c.CheckInterval, c.DebugMode, c.SMTPServer, c.UserName, string.IsNullOrEmpty(c.Password) ? "" : "***",
                c.EmailSendFrom, c.EmailDevSendTo, c.ErrorEmailsTo);
            foreach (var job in m_Jobs ?? Enumerable.Empty<Job>())
            {
                sb.AppendLine();
                sb.Append(job.ToString());
            }

            return sb.ToString();
        }
    }
}
