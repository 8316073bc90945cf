/*
 * Forms the root of the configuration document: common settings plus the job list, loaded from and
 * saved to XML by XmlSerializer. ReadConfig replaces its fresh instance with the deserialized one
 * and then fills in missing parameter types. WriteConfig writes this instance over the target
 * file.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using Microsoft.VisualBasic.CompilerServices;
using Config.My;
using System.Xml.Serialization;


namespace Config.Data
{
  public class Settings
  {
    public Settings() : base()
    {
      m_CommonSettings = new CommonSettings();
      m_Jobs = new ObservableCollection<Job>();
    }

    private CommonSettings m_CommonSettings;

    public CommonSettings CommonSettings { get => m_CommonSettings; set => m_CommonSettings = value; }

    private ObservableCollection<Job> m_Jobs;

    public ObservableCollection<Job> Jobs { get => m_Jobs; set => m_Jobs = value; }

    public static object GetDefault()
    {
      // Defaults come from a template file in the application directory, not from code.
      return ReadConfig(MyWpfExtension.Application.Info.DirectoryPath + "\\Settings.xml.Template");
    }

    public static Settings ReadConfig(string file)
    {
      FileStream fs;
      Settings settings = new Settings();
      fs = new FileStream(file, FileMode.Open);
      XmlSerializer serializer = new XmlSerializer(settings.GetType());
      settings = (Settings)serializer.Deserialize(fs);
      fs.Close();

      foreach (Job j in settings.Jobs)
      {
        foreach (Parameter p in j.Parameters)
        {
          // A parameter saved without a type attribute is treated as a string.
          if (string.IsNullOrEmpty(p.Type))
          {
            p.Type = "String";
          }
        }
      }
      return settings;
    }

    public void WriteConfig(string file)
    {
      FileStream fs;
      Settings settings = new Settings();
      // FileMode.Create truncates any existing file before the new XML is written.
      fs = new FileStream(file, FileMode.Create);
      XmlSerializer serializer = new XmlSerializer(settings.GetType());
      serializer.Serialize(fs, this);
      fs.Close();
    }
  }
}
