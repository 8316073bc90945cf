/*
 * Validates a host get request using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.TestRunner.Hosts;

namespace ralbeRio.Service.Entity.Validation.TestRunner.Hosts
{
    public class HostGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<HostGetRequest>
    {
        public HostGetRequestValidator()
        {
        }
    }
}
