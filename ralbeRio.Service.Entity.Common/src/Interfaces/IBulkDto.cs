namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to bulk operations, which act on every entity whose id is listed in Ids
    /// </summary>
    public interface IBulkDto : IIdsDto
    {
    }
}
