using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Defect manager that also writes audit records for the changes it makes.
    /// </summary>
    public interface IDefectManagerWithAudits : IManagerContract<Defect, int>
    {
    }
}
