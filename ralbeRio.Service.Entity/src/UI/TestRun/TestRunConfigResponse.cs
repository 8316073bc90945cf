/*
 * Response that says whether configuration is required and carries the configuration fields as
 * ListingConfigColumn entries.
 */
using System.Collections.Generic;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    public class TestRunConfigResponse : IResponseDto
    {
        public bool ConfigurationRequired { get; set; }

        public List<ListingConfigColumn> ConfigurationFields { get; set; }
    }
}
