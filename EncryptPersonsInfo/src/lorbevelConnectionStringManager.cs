using System;
using System.Data.Common;
using Microsoft.VisualBasic.CompilerServices;
namespace EncryptPersonsInfo{
    /// <summary>
    /// Parses connection strings into lorbevelConnectionStringBuilder parts
    /// </summary>
    public class lorbevelConnectionStringManager{
        private string _Provider;
        private string _NetworkAddress;
        private string _UserID;
        private string _PWD;
        private string _InitialCatalog;
        private string _ConnectTimeout;

        /// <summary>
        /// Database provider
        /// </summary>        
        public string Provider{
            get{
                return _Provider;
            }

            set{
                _Provider = value;
            }
        }

        /// <summary>
        /// IP address or DNS name
        /// </summary>        
        public string NetworkAddress{
            get{
                return _NetworkAddress;
            }

            set{
                _NetworkAddress = value;
            }
        }

        /// <summary>
        /// SQL Server database user ID
        /// </summary>        
        public string UserID{
            get{
                return _UserID;
            }

            set{
                _UserID = value;
            }
        }

        /// <summary>
        /// SQL Server database password
        /// </summary>        
        public string PWD{
            get{
                return _PWD;
            }

            set{
                _PWD = value;
            }
        }

        /// <summary>
        /// SQL Server database name
        /// </summary>        
        public string InitialCatalog{
            get{
                return _InitialCatalog;
            }

            set{
                _InitialCatalog = value;
            }
        }

        /// <summary>
        /// Connection timeout
        /// </summary>        
        public string ConnectTimeout{
            get{
                return _ConnectTimeout;
            }

            set{
                _ConnectTimeout = value;
            }
        }

        /// <summary>
        /// Parse the connection string into LORBEVEL parts
        /// </summary>
        /// <param name="ConnectioString">Connection string to parse</param>
        public void ParseConnection(string ConnectioString){
            // Setting ConnectionString parses the whole string and throws on malformed text before
            // any property is changed. Keyword lookup through the indexer ignores case, so "pwd"
            // and "PWD" find the same entry.
            // Mono has no OLE DB: the keywords are read with the base builder, and an absent one reads as empty.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectioString;
            Func<string, object> get = keyword => builder.TryGetValue(keyword, out var value) ? value : string.Empty;
            // All six values are copied as text. Connect Timeout is not checked as a number here,
            // so callers must parse it themselves.
            Provider = Conversions.ToString(get("Provider"));
            NetworkAddress = Conversions.ToString(get("Network Address"));
            UserID = Conversions.ToString(get("User ID"));
            // The password is held in plain text in this object for as long as it lives.
            PWD = Conversions.ToString(get("PWD"));
            InitialCatalog = Conversions.ToString(get("Initial Catalog"));
            ConnectTimeout = Conversions.ToString(get("Connect Timeout"));
        }

        /// <summary>
        /// Starts every part as an empty string rather than null, so callers can read any property
        /// before ParseConnection runs without a null check.
        /// </summary>
        public lorbevelConnectionStringManager(){
            Provider = string.Empty;
            NetworkAddress = string.Empty;
            UserID = string.Empty;
            PWD = string.Empty;
            InitialCatalog = string.Empty;
            ConnectTimeout = string.Empty;
        }
    }
}
