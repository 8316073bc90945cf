/*
 * Static helpers for the configuration screens. Dialog helpers write back through ref parameters
 * only when the user presses OK and leave the caller's value untouched otherwise. The
 * connection-string helpers parse with DbConnectionStringBuilder, so parameter names match
 * case-insensitively. When parsing fails they return null or the input string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.Common;
using dorveTor.My.Resources;

namespace dorveTor.Utils
{
    static class Utils
    {
        public static List<string> GetLogicalDrivesNameByType(DriveType DrivesType)
        {
            // Returns root names such as "C:\" for drives of the requested type; an empty list if
            // none match.
            return DriveInfo.GetDrives().Where(q => q.DriveType == DrivesType).Select(q => q.Name).ToList();
        }

        public static void SetConnectionString(ref string ConnectionStringResource)
        {
            ConnectionStringDialog objConnectionString = new ConnectionStringDialog();

            if (objConnectionString.ShowDialog() == DialogResult.OK)
            {
                ConnectionStringResource = objConnectionString.ConnectionString;
            }
        }

        /// <summary>
        /// A relative CurrentDirectory is resolved against the process working directory before it
        /// preselects the folder.
        /// </summary>
        public static void SetDirectory(ref string CurrentDirectory, Environment.SpecialFolder RootFolder = Environment.SpecialFolder.MyComputer)
        {
            FolderBrowserDialog objDialog = new FolderBrowserDialog();
            objDialog.RootFolder = RootFolder;
            if (!string.IsNullOrEmpty(CurrentDirectory))
            {
                objDialog.SelectedPath = Path.GetFullPath(CurrentDirectory);
            }
            if ((objDialog.ShowDialog() == DialogResult.OK))
            {
                CurrentDirectory = objDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Matches case-insensitively: "y" or "Y" gives true, while null, "N" or any other text
        /// gives false.
        /// </summary>
        public static void SetBooleanPropertyValue(ref bool BooleanProperty, object KeyValue, string TrueString = "Y")
        {
            if (KeyValue != null && KeyValue.ToString().ToLower() == TrueString.ToLower())
            {
                BooleanProperty = true;
            }
            else
            {
                BooleanProperty = false;
            }
        }

        public static void ShowHelp(ref Control Parent, string HelpFilePath)
        {
            // HelpFilePath is relative to the application base directory, joined with exactly one
            // separator.
            string strLORBEVELAppPath = GetBaseDirectoryWithOutSeparatorChar();
            System.Diagnostics.Process objWordProcesor = new System.Diagnostics.Process();
            objWordProcesor.StartInfo.FileName = strLORBEVELAppPath + Path.DirectorySeparatorChar + HelpFilePath;
            objWordProcesor.Start();
        }

        public static string CreateConnectionString(string NetworkAddress, string UserId, string Password, string InitialCatalog)
        {
            // Arguments fill placeholders 0 to 3 of the resource format in the order shown.
            return string.Format(dorveTor.My.Resources.Resources.OleDbConnectionStringFormat, NetworkAddress, UserId, Password, InitialCatalog);
        }

        /// <summary>
        /// Returns null both when the parameter is absent and when the string cannot be parsed.
        /// </summary>
        public static string GetConnectionStringParameterValue(string ConnectionString, string ParameterName)
        {
            DbConnectionStringBuilder objOleDbConnectionStringBuilder = new DbConnectionStringBuilder();
            
            try
            {
                objOleDbConnectionStringBuilder.ConnectionString = ConnectionString;

                if (objOleDbConnectionStringBuilder.ContainsKey(ParameterName))
                {
                    return objOleDbConnectionStringBuilder[ParameterName].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a new string from six parameters only. Provider, network address, password and
        /// initial catalog always come from the old string, while user id and connect timeout come
        /// from the new one when present. Other parameters in the new string are dropped. An
        /// unparsable new string returns the old one unchanged. The old string is parsed outside
        /// the try, so a malformed one raises an exception.
        /// </summary>
        public static string CheckConnectionStringParameters(string ConnectionString, string OldConnectionString)
        {
            DbConnectionStringBuilder objNewOleDbConnectionStringBuilder = new DbConnectionStringBuilder();
            DbConnectionStringBuilder objOldOleDbConnectionStringBuilder = new DbConnectionStringBuilder();
            DbConnectionStringBuilder objValidateOleDbConnectionStringBuilder = new DbConnectionStringBuilder();
            objOldOleDbConnectionStringBuilder.ConnectionString = OldConnectionString;
            try
            {
                objNewOleDbConnectionStringBuilder.ConnectionString = ConnectionString;
            }
            catch (Exception ex)
            {
                return OldConnectionString;
            }
            
            CheckConnectionStringParameter(Resources.Provider, objNewOleDbConnectionStringBuilder, objOldOleDbConnectionStringBuilder, ref objValidateOleDbConnectionStringBuilder);
            CheckConnectionStringParameter(Resources.NetworkAddress, objNewOleDbConnectionStringBuilder, objOldOleDbConnectionStringBuilder, ref objValidateOleDbConnectionStringBuilder);
            CheckConnectionStringParameter(Resources.UserId, objNewOleDbConnectionStringBuilder, objOldOleDbConnectionStringBuilder, ref objValidateOleDbConnectionStringBuilder, true);
            CheckConnectionStringParameter(Resources.Pwd, objNewOleDbConnectionStringBuilder, objOldOleDbConnectionStringBuilder, ref objValidateOleDbConnectionStringBuilder);
            CheckConnectionStringParameter(Resources.InitialCatalog, objNewOleDbConnectionStringBuilder, objOldOleDbConnectionStringBuilder, ref objValidateOleDbConnectionStringBuilder);
            CheckConnectionStringParameter(Resources.ConnectTimeout, objNewOleDbConnectionStringBuilder, objOldOleDbConnectionStringBuilder, ref objValidateOleDbConnectionStringBuilder, true);

            // The trailing ";" matches the other setters' output format.
            return objValidateOleDbConnectionStringBuilder.ConnectionString + ";";
        }

        /// <summary>
        /// Non-editable parameters always take the old value; editable ones prefer the current
        /// string's value.
        /// </summary>
        private static void CheckConnectionStringParameter(string ParameterName, DbConnectionStringBuilder CurrentDbConnectionStringBuilder, DbConnectionStringBuilder OldDbConnectionStringBuilder, ref DbConnectionStringBuilder NewDbConnectionStringBuilder, bool IsEditableParameter = false)
        {
            if (IsEditableParameter == false)
            {
                // Add New Value From old Property.
                NewDbConnectionStringBuilder[ParameterName] = OldDbConnectionStringBuilder[ParameterName];
            }
            else 
            {
                // Check new new or old value.
                if (CurrentDbConnectionStringBuilder.ContainsKey(ParameterName))
                {
                    NewDbConnectionStringBuilder[ParameterName] = CurrentDbConnectionStringBuilder[ParameterName];
                }
                else
                {
                    // Add New Value From old Property.
                    NewDbConnectionStringBuilder[ParameterName] = OldDbConnectionStringBuilder[ParameterName];
                }
            }
        }

        /// <summary>
        /// Replaces an existing parameter only and never adds a missing one. The input comes back
        /// unchanged when the parameter is missing or parsing fails. Otherwise the rebuilt string
        /// ends with ";".
        /// </summary>
        public static string SetConnectionStringParameterValue(string ConnectionString, string ParameterName, string ParameterValue)
        {
            DbConnectionStringBuilder objOleDbConnectionStringBuilder = new DbConnectionStringBuilder();

            try
            {
                objOleDbConnectionStringBuilder.ConnectionString = ConnectionString;

                if (objOleDbConnectionStringBuilder.ContainsKey(ParameterName))
                {
                    objOleDbConnectionStringBuilder[ParameterName] = ParameterValue;
                    return (objOleDbConnectionStringBuilder.ConnectionString + ";");
                }
                else
                {
                    return ConnectionString;
                }
            }
            catch (Exception ex)
            {
                return ConnectionString;
            }
        }

        /// <summary>
        /// Trims one trailing separator, so "C:\App\" becomes "C:\App"; callers add their own
        /// separator.
        /// </summary>
        public static string GetBaseDirectoryWithOutSeparatorChar()
        {
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            if (strDir.Length > 0 && strDir.Last() == Path.DirectorySeparatorChar)
            {
                strDir = strDir.Substring(0, strDir.Length - 1);
            }
            return strDir;
        }
    }
}
