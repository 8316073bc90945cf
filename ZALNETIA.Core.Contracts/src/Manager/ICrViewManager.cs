/*
 * Manager contract for CrView entities keyed by int, with token lookup and per-report load, save
 * and delete of view items.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ICrViewManager : IManagerContract<CrView, int>
    {
        void GetViewItems(CrView crView);
        CrView GetByToken(string token);
        void SaveViewItems(int reportId, IEnumerable<CrViewItem> viewItems);
        void DeleteViewItems(int reportId);
    }
}
