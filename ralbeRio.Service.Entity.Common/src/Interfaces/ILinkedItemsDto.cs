using System.Collections.Generic;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Carries linked items as a dictionary from string keys to integers.
    /// </summary>
    public interface ILinkedItemsDto
    {
        Dictionary<string, int> LinkedItems { get; set; }
    }
}
