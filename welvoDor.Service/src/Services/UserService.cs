/*
 * Exposes user operations: creating a user with a security group and project privileges, looking
 * up an id by email or an email by id, and listing the users of the caller's project. Every
 * handler runs inside ExecuteRequest and is timed by a Profiler that is finished in a finally
 * block. Timing is therefore logged on success, on an early return and on an exception alike.
 */
using System.Linq;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DTO.User;
using welvoDor.Service.Profiler;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using DataObjects = welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Services
{
    public class UserService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IPersonManager _personManager;
        private readonly IDtoMapper _mapper;
        private readonly IPasswordGenerator _passwordGenerator;
        private readonly IPersonSecurityGroupManager _personSecurityGroupManager;

        public UserService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, IPerfLogsManager perfLogsManager, 
            IPersonManager personManager, IDtoMapper mapper, IPasswordGenerator passwordGenerator,
            IPersonSecurityGroupManager personSecurityGroupManager)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _personManager = personManager;
            _mapper = mapper;
            _passwordGenerator = passwordGenerator;
            _personSecurityGroupManager = personSecurityGroupManager;
        }

        public User_AddResponse Any(User_Add request)
        {
            string s = "User_Add";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.User_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The DTO is mapped together with the caller's project id.
                    Person person = _mapper.MapFromSoapObject<DataObjects.User, Person>(r.User, r.AuthenticationData.ProjId);
                    // A blank password is replaced with a generated one before the person is
                    // stored.
                    if (string.IsNullOrWhiteSpace(person.Password))
                    {
                        person.Password = _passwordGenerator.GeneratePassword();
                    }

                    // Add returns the stored person, and the next two steps need its Id, so these
                    // calls must keep this order.
                    person = _personManager.Add(person);
                    // The new person is linked to the group given by r.User.SecurityGroup within
                    // the caller's department, and the resulting group id feeds the privilege
                    // update.
                    var securityGroupId =_personSecurityGroupManager.AssociatePersonWithSecurityGroup(person.Id, r.AuthenticationData.DeptId,
                        r.User.SecurityGroup);

                    // Privileges are set for the caller's current project, passing the caller's
                    // user id along with the new person and group.
                    _personManager.UpdatePersonPrivsCurrProject(r.AuthenticationData.ProjId, person.Id, securityGroupId, r.AuthenticationData.UserId);


                    return new User_AddResponse { Result = person.Id };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }

        public User_GetIdByEmailResponse Any(User_GetIdByEmail request)
        {
            string s = "User_GetIdByEmail";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.User_GetIdByEmail", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    Person person = _personManager.GetByEmail(r.Email);
                    if (person != null)
                    {
                        // Returning from inside try still runs finally, so the timing is logged
                        // before the response leaves.
                        return new User_GetIdByEmailResponse { Result = person.Id };
                    }
                }
                finally
                {
                    profiler.Finish();
                }
                // This is reached only when no person has that email, and Result is left unset.
                return new User_GetIdByEmailResponse();
            });
        }

        public User_GetEmailByIdResponse Any(User_GetEmailById request)
        {
            string s = "User_GetEmailById";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.User_GetEmailById", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    Person person = _personManager.Get(r.UserId);
                    if (person != null)
                    {
                        return new User_GetEmailByIdResponse { Result = person.Email };
                    }
                }
                finally
                {
                    profiler.Finish();
                }
                // An unknown id gives an empty response instead of an error.
                return new User_GetEmailByIdResponse();
            });
        }

        public User_GetByProjectResponse Any(User_GetByProject request)
        {
            string s = "User_GetByProject";
            return ExecuteRequest(request, s, r =>
            {
                Profiler.Profiler profiler = new Profiler.Profiler("Service.User_GetByProject", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The project comes from the caller's authentication data, not from a field of
                    // the request.
                    var persons = _personManager.GetUsersByProjId(r.AuthenticationData.ProjId);
                    var users = _mapper.MapToSoapObject<Person, DataObjects.User>(persons).ToList();

                    return new User_GetByProjectResponse { Result = users };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
    }
}
