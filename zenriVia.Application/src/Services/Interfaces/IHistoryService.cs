/*
 * Audit-history contract: Add stores one Audit entry, and LoadByCriteria returns entries filtered
 * by optional arguments.
 */
using System.Collections.Generic;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    public interface IHistoryService
    {
        void Add(AuthenticationData AuthenticationData, Audit Entity);
        List<Audit> LoadByCriteria(AuthenticationData AuthenticationData, string EntityCode = "", string Fields = "*", string Id = "", string OrderBy = "");
    }
}
