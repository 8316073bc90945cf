/*
 * Declares NoComboboxDefectRequest, a class with no members that closes the generic
 * NoComboboxRequest over Defect, so everything it does comes from that base.
 */
using System.Linq.Expressions;
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.Defect;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.Common.Interfaces;
namespace ralbeRio.Service.UI
{
    public class NoComboboxDefectRequest : NoComboboxRequest<Defect>
    {
    }
}
