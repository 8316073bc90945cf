using System.Collections.Generic;

namespace ZALNETIA.Core.Contracts.Business.Comparers
{
    /// <summary>
    /// Compares labels by the numbers they hold (plain numbers, versions, list markers) rather than
    /// by their characters alone, for use in ordering.
    /// </summary>
    public interface IStringWithNumbersComparer : IComparer<string>
    {
    }
}
