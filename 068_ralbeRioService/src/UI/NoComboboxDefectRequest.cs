using System.Linq.Expressions;
using ralbeRio.Service.Common;
using ralbeRio.Service.Common.NoRequest;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.Comment;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.GridEditor;
using ralbeRio.Service.Entity.UI.Search;
using ralbeRio.Service.Exceptions;
using ralbeRio.Service.Email;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using Value = ralbeRio.Service.Entity.UI.Defect.Value;
using AlmeVia;
using ralbeRio.Service.Entity.Common.Interfaces;
using Metadata = ralbeRio.Service.Entity.Common.Metadata;
namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Marks the dropdown (combobox) request as unsupported for defects by using the
    /// NoComboboxRequest base.
    /// </summary>
    public class NoComboboxDefectRequest : NoComboboxRequest<Defect>
    {
    }
}
