// Stands in for CrystalDecisions.Shared.TableLogOnInfo and ConnectionInfo: the database logon of one report table.
namespace CrystalDecisions.Shared
{
    public class TableLogOnInfo
    {
        public TableLogOnInfo()
        {
            ConnectionInfo = new ConnectionInfo();
        }

        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public string DatabaseName { get; set; }
    }
}
