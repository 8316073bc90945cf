/*
 * Adds no rules, so a server-properties request is checked only by what the
 * AuthenticationDataRequestValidator base defines.
 */
using welvoDor.Service.Entity.DTO.ServerProperties;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.ServerProperties
{
    public class ServerProperties_GetServerPropertiesValidator : AuthenticationDataRequestValidator<ServerProperties_GetServerProperties>
    {
        public ServerProperties_GetServerPropertiesValidator()
        {
        }
    }
}
