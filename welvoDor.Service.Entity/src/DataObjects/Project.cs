/*
 * A serializable project entry that pairs a department id and name with a project id and name. It
 * can be built empty or with all four members in one constructor call.
 */
namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class Project
    {
        [System.Runtime.Serialization.DataMember(Name = "DeptId")]
        public int DeptId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DeptName")]
        public string DeptName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjName")]
        public string ProjName { get; set; }

        /// <summary>
        /// Leaves both ids at 0 and both names null until they are set.
        /// </summary>
        public Project()
        {
        }

        public Project(int deptId, string deptName, int projId, string projName)
        {
            DeptId = deptId;
            DeptName = deptName;
            ProjId = projId;
            ProjName = projName;
        }
    }
}
