/*
 * Wraps another int-keyed DefectAdHoc manager through the decorator base and adds only a Filter
 * that returns null.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class DefectAdHocManager : ManagerDecoratorBase<DefectAdHoc, int>, IDefectAdHocManager
    {
        public DefectAdHocManager(IManagerContract<DefectAdHoc, int> baseManager) :
            base(baseManager)
        {

        }

        protected override Expression<Func<DefectAdHoc, bool>> Filter => null;
    }
}
