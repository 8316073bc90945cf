namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IIncludeLinkedItemsDto
    {
        /// <summary>
        /// Include information about the linked item (for instance: test run result/test step result, for an issue), etc.)
        /// </summary>
        bool IncludeLinkedItems { get; set; }
    }
}
