namespace AlmeVia.AutomationService.Validation.Common.Base
{
    /// <summary>
    /// Marker for the request validators; the host finds the validator assemblies through it.
    /// </summary>
    public interface IDtoValidator
    {
    }
}
