/*
 * For one entity code, selects which project setup parts to sync: workflows, folders, choice
 * lists, and custom fields given as an int array.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
    public class SyncProjectEntity : IEntity
    {
        public EntityCode EntityCode { get; set; }
        public bool Workflows { get; set; }
        public bool Folders { get; set; }
        public bool ChoiceLists { get; set; }
        public int[] CustomFields { get; set; }
    }
}
