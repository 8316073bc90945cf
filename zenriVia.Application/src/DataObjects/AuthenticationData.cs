namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// Caller credentials sent with each service call and passed to the profiler when it logs.
    /// </summary>
    public class AuthenticationData
    {
        private string _AppCode;
        private int _DeptId;
        private int _ProjId;
        private int _UserId;
        private string _PassCode;
        /// <summary>
        /// Not null only for single project-role. Used to speed up authentication.
        /// </summary>
        private int[] _ProjIds;
        
        public AuthenticationData()
        {
        }

        public string AppCode
        {
            set { _AppCode = value; }
            get { return _AppCode; }
        }

        public int DeptId 
        {
            set { _DeptId = value; }
            get { return _DeptId; }
        }

        public int ProjId 
        {
            set { _ProjId = value; }
            get { return _ProjId; }
        }

        public int UserId
        {
            set { _UserId = value; }
            get { return _UserId; }
        }

        public string PassCode 
        {
            set { _PassCode = value; }
            get { return _PassCode; }
        }

        /// <summary>
        /// Not null only for single project-role. Used to speed up authentication.
        /// </summary>
        public int[] ProjIds
        {
            set { _ProjIds = value; }
            get { return _ProjIds; }
        }


    }
}
