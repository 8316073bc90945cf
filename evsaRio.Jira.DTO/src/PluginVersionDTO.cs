/*
 * Reports a plugin's name with its version string and integer build number, deriving from the
 * empty plugin base.
 */
using ServiceStack;
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;

namespace evsaRio.Jira.DTO.JiraServer
{
    public class PluginVersionDTO : PluginDTOBase
    {
        public int Build { get; set; }
        public string Version { get; set; }
        public string Plugin { get; set; }
    }
}
