/*
 * Contract for adding a user to QAC from either an LDAPPerson or an SsoPerson, returning a Person,
 * then assigning that user a department and security group by id.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using jalteRen.Entity;

namespace jalteRen.Manager.Contracts
{
    public interface IAddNewUserHelper
    {
        Person AddNewUserToQAC(LDAPPerson ldapPerson);
        Person AddNewUserToQAC(SsoPerson ssoPerson);
        void AssignDept(int userId, int deptId);
        void AssignSecurityGroup(int userId, int securityGroupId, int projectId, int deptId);
    }
}
