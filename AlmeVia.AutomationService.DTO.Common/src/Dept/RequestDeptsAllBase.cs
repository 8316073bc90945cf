/*
 * A request with no parameters for all departments; IReturn binds it to ResponseDeptsCollection as
 * its typed reply.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.Dept
{
    [Api("Depts Service")]
    public class RequestDeptsAllBase : IRequestDto, IReturn<ResponseDeptsCollection>
    {        
    }
}
