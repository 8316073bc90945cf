using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.Dept;

namespace AlmeVia.AutomationService.DTO.V2.Dept
{
    /// <summary>
    /// Represents requst details to return all Dept resources that meet the search criteria.
    /// </summary>
    [Api("Depts Service")]
    [Route("/automation/v2/depts", "GET"
        ,Summary = "Returns the departments a user belongs to"
    )]
    public class RequestDeptsAllV2 : RequestDeptsAllBase
    {
       
    }

}
