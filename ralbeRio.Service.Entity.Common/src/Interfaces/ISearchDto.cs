/*
 * Carries a search as two strings, SearchWhere and SearchWhat.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface ISearchDto
    {
        string SearchWhere { get; set; }
        string SearchWhat { get; set; }
    }
}
