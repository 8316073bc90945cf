using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    #region PersonDeptLogin (from SecurityService PersonLoginLog)
    /// <summary>
    /// Login or logout time for a department.
    /// </summary>
    public class PersonDeptLogin : IEntity
    {
        // org id
        public int DeptId { get; set; }

        // date log in/out
        public DateTime DateLogin { get; set; }
    }
    #endregion

    #region ExpiredPersonLogin
    /// <summary>
    /// Person login that has expired, with the session it belonged to.
    /// </summary>
    public class ExpiredPersonLogin : IEntity
    {
        // expired person login id
        public int PersonLoginId { get; set; }

        // user id
        public int UserId { get; set; }

        // org (createuser) id for the person
        public int DeptId { get; set; }

        // session id
        public string SessionId { get; set; }
    }
    #endregion
}
