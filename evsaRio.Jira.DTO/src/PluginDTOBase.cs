/*
 * Empty common base that the plugin DTOs derive from, adding no members.
 */
using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;

namespace evsaRio.Jira.DTO
{
    public class PluginDTOBase
    {
    }
}
