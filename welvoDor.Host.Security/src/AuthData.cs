/*
 * Holds the read-only credentials and scope a caller sends, which TryAuthenticate checks against
 * the app code setting and the user's allowed departments and projects.
 */
namespace welvoDor.Host.Security
{
    /// <summary>
    /// This will hold the basic Authentication data
    /// </summary>
    public class AuthData
    {
        public string AppCode { get; private set; }
        public int DeptId { get; private set; }
        public int ProjId { get; private set; }
        public int UserId { get; private set; }
        public string PassCode { get; private set; }

        /// <summary>
        /// TryAuthenticate treats a _ProjId of 0 as a department-level call with no project.
        /// </summary>
        public AuthData(string _AppCode, int _DeptId, int _ProjId, int _UserId, string _PassCode)
        {
            this.AppCode = _AppCode;
            this.DeptId = _DeptId;
            this.ProjId = _ProjId;
            this.UserId = _UserId;
            this.PassCode = _PassCode;
        }
    }
}
