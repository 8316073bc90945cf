/*
 * TraceabilityLink operations, each taking AuthenticationData; links are found either by entity
 * code and foreign key or by a condition string with sorting and optional paging.
 */
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface ILinksService
    {
        TraceabilityLink[] LoadById(AuthenticationData AuthenticationData, string EntityCode, int FKId);
        int Add(AuthenticationData AuthenticationData, TraceabilityLink Entity);
        void Delete(AuthenticationData AuthenticationData, TraceabilityLink Entity);
        TraceabilityLink[] LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int? PageSize, int? PageNumber);
    }
}
