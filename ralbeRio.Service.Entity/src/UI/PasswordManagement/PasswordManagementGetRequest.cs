/*
 * Parameterless request that maps GET on /ui/passwordmanagement and declares
 * PasswordManagementResponse as its typed reply.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.PasswordManagement
{
    [DataContract, Api(Description = "PasswordManagement service"),
     Route("/ui/passwordmanagement", "GET")]
    public class PasswordManagementGetRequest : IRequestDto, ISecurityAdminDto, IReturn<PasswordManagementResponse>
    {
    }
}
