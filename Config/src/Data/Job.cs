/*
 * Describes one scheduled job as data for XmlSerializer: what to run, which connection strings and
 * parameters it gets, when it may run, how often it runs and how long it may take. The interval
 * and timeout are stored as whole seconds, with XmlIgnore TimeSpan views for editing.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Xml.Serialization;


namespace Config.Data
{
  public class Job
  {
    /// <summary>
    /// Collections start empty so callers can add to them without null checks, and a new job starts
    /// enabled.
    /// </summary>
    public Job() : base()
    {
      m_AppCodes = new ObservableCollection<AppCodeInfo>();
      m_WorkTime = new ObservableCollection<Period>();
      m_Parameters = new ObservableCollection<Parameter>();
      m_Enabled = true;
    }

    private bool m_Enabled;

    [XmlAttribute]
    public bool Enabled { get => m_Enabled; set => m_Enabled = value; }

    private string m_Name;

    [XmlAttribute]
    public string Name { get => m_Name; set => m_Name = value; }

    private string m_Type;

    public string Type { get => m_Type; set => m_Type = value; }

    private string m_PathName;

    public string PathName { get => m_PathName; set => m_PathName = value; }

    private string m_ClassName;

    public string ClassName { get => m_ClassName; set => m_ClassName = value; }

    private string m_ProcName;

    public string ProcName { get => m_ProcName; set => m_ProcName = value; }

    private ObservableCollection<AppCodeInfo> m_AppCodes;

    public ObservableCollection<AppCodeInfo> AppCodes { get => m_AppCodes; set => m_AppCodes = value; }

    private ObservableCollection<Period> m_WorkTime;

    public ObservableCollection<Period> WorkTime { get => m_WorkTime; set => m_WorkTime = value; }

    private int m_RunInterval;

    public int RunInterval { get => m_RunInterval; set => m_RunInterval = value; }

    private int m_Timeout;

    public int Timeout { get => m_Timeout; set => m_Timeout = value; }

    private bool m_AllowDuplicate;

    public bool AllowDuplicate { get => m_AllowDuplicate; set => m_AllowDuplicate = value; }

    private ObservableCollection<Parameter> m_Parameters;

    public ObservableCollection<Parameter> Parameters { get => m_Parameters; set => m_Parameters = value; }

    [XmlIgnore]
    public TimeSpan TimeoutInTimeSpan { get => new TimeSpan(0, 0, m_Timeout); set => m_Timeout = checked(value.Seconds + 60 * value.Minutes + 3600 * value.Hours + 86400 * value.Days); }
    [XmlIgnore]
    public TimeSpan RunIntervalInTimeSpan { get => new TimeSpan(0, 0, m_RunInterval); set => m_RunInterval = checked(value.Seconds + 60 * value.Minutes + 3600 * value.Hours + 86400 * value.Days); }
  }
}
