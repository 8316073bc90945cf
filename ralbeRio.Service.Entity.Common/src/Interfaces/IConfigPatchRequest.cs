/*
 * Lets a configuration patch request carry an optional selectors panel position.
 */
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IConfigPatchRequest
    {
        SelectorsPanelPosition? SelectorsPanelPosition { get; set; }
    }
}
