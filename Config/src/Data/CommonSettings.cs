/*
 * Holds program-wide settings that are read and written as XML along with the rest of Settings.
 * Two XmlIgnore properties translate stored values for form controls: the debug flag becomes a
 * combo box label, and the check interval, kept in seconds, becomes a 5, 10 or 15 minute choice.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Xml.Serialization;


namespace Config.Data
{
  public class CommonSettings
  {
    public CommonSettings() : base()
    {
    }

    private string m_ErrorEmailsTo;

    public string ErrorEmailsTo { get => m_ErrorEmailsTo; set => m_ErrorEmailsTo = value; }

    private int m_CheckInterval;

    public int CheckInterval { get => m_CheckInterval; set => m_CheckInterval = value; }

    private bool m_DebugMode;

    public bool DebugMode { get => m_DebugMode; set => m_DebugMode = value; }

    private string m_smtpServer;

    public string SMTPServer { get => m_smtpServer; set => m_smtpServer = value; }

    private string m_userName;

    public string UserName { get => m_userName; set => m_userName = value; }

    private string m_password;

    public string Password { get => m_password; set => m_password = value; }

    private string m_emailSendFrom;
    private string m_emailDevSendTo;

    public string EmailSendFrom { get => m_emailSendFrom; set => m_emailSendFrom = value; }
    public string EmailDevSendTo { get => m_emailDevSendTo; set => m_emailDevSendTo = value; }
    [XmlIgnore]
    public string DebugModeComboBox
    {
      get
      {
        string result;
        if (m_DebugMode == false)
        {
          result = "Normal";
        }
        else
        {
          result = "Explicit (Debug)";
        }

        return result;
      }

      set
      {
        // Only the exact debug label turns debug mode on, and any other string turns it off.
        m_DebugMode = value.Equals("Explicit (Debug)");
      }
    }

    [XmlIgnore]
    public int CheckIntervalInMinutes
    {
      get
      {
        int result;
        // Converts seconds to minutes and snaps the result to the nearest choice: 420 gives 7.0
        // and so 5, 600 gives 10, and 750 gives 12.5 and so 15.
        double multiplier = m_CheckInterval / 60d;
        if (multiplier <= 7.5)
        {
          result = 5;
        }
        else if (multiplier >= 12.5)
        {
          result = 15;
        }
        else
        {
          result = 10;
        }

        return result;
      }

      set
      {
        // Stores seconds, and the checked multiplication throws OverflowException instead of
        // wrapping when the minute value is huge.
        m_CheckInterval = checked(value * 60);
      }
    }
  }
}
