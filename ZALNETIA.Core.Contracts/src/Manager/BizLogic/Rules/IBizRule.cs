namespace ZALNETIA.Core.Contracts.Manager.BizLogic.Rules
{
    /// <summary>
    /// Marker shared by all business rules; BizLogic sorts the rules it is given by their typed
    /// rule interfaces.
    /// </summary>
    public interface IBizRule
    {
    }
}
