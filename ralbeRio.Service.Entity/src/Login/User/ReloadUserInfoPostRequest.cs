/*
 * Declares an empty POST /ui/login/reloadinfo request with no response body, typed by IRequestPost
 * instead of IRequestDto.
 */
using ServiceStack.ServiceHost;

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Login.User
{
    [DataContract]
    [Api(Description = "User service")]
    [Route("/ui/login/reloadinfo", "POST", Summary = "Reload UserInfo in session")]
    public class ReloadUserInfoPostRequest : IRequestPost, IReturnVoid
    {

    }
}
