/*
 * Groups a user id, an application code, project and department ids, and an array of Project
 * entries, all serialized as one data contract.
 */
namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class LoginInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "UserId")]
        public int UserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "AppCode")]
        public string AppCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DeptId")]
        public int DeptId { get; set; }

        /// <summary>
        /// Null unless it is set. When it is filled, each entry serializes with Project's four
        /// members.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Projects")]
        public Project[] Projects   { get; set; }

    }
}
