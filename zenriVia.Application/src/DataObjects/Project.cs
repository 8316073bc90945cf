/*
 * Holds a project's id and name, with an optional department id and name; three constructors fill
 * none, two or all four fields.
 */
namespace zenriVia.Application.DataObjects
{
    public class Project
    {
        public Project() { }

        /// <summary>
        /// Fills only the id and name, leaving DeptId at 0 and DeptName null.
        /// </summary>
        public Project(int Id, string Name)
        {
            _ProjId = Id;
            _ProjName = Name;
        }

        /// <summary>
        /// The parameters share names with the properties, but each is stored in its backing field,
        /// so all four values are set.
        /// </summary>
        public Project(int ProjId, string ProjName, int DeptId, string DeptName)
        {
            _ProjId = ProjId;
            _ProjName = ProjName;
            _DeptId = DeptId;
            _DeptName = DeptName;
        }

        #region "Properties"

        private int _ProjId;
        public int ProjId
        {
            get 
            {
                return _ProjId;
            }
            set 
            {
                _ProjId = value;
            }
        }

        private string _ProjName;
        public string ProjName
        {
            get 
            {
                return _ProjName;
            }
            set 
            {
                _ProjName = value;
            }
        }

        private int _DeptId;
        public int DeptId
        {
            get
            {
                return _DeptId;
            }
            set
            {
                _DeptId = value;
            }
        }

        private string _DeptName;
        public string DeptName
        {
            get
            {
                return _DeptName;
            }
            set
            {
                _DeptName = value;
            }
        }

        #endregion
    }
}
