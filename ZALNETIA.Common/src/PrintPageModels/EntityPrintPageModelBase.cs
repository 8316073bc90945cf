/*
 * Base print page model that holds only the entity to print, which any caller can set.
 */
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.PrintPageModels
{
    public class EntityPrintPageModelBase : IEntityPrintPageModel
    {

		#region IEntitPrintPageModel

        public IEntity Entity { get; set; }

		#endregion IEntitPrintPageModel
    }
}
