/*
 * Carries one login's user id, app code, current project and department ids, plus a list of
 * projects; all start at their defaults (0 or null) and nothing ties the values together.
 */
namespace zenriVia.Application.DataObjects
{
    public class LoginInfo
    {
        public LoginInfo()
        {
        }

        #region "Properties"

        private int _UserId;
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _AppCode;
        public string AppCode
        {
            get { return _AppCode; }
            set { _AppCode = value; }
        }

        private int _ProjId;
        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }

        private int _DeptId;
        public int DeptId
        {
            get { return _DeptId; }
            set { _DeptId = value; }
        }

        /// <summary>
        /// The array is stored and returned by reference and is null until assigned; nothing checks
        /// that ProjId or DeptId match an entry in it.
        /// </summary>
        private Project[] _Projects;
        public Project[] Projects
        {
            get { return _Projects; }
            set { _Projects = value; }
        }

        #endregion
    }
}
