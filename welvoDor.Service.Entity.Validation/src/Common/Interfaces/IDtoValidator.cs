namespace welvoDor.Service.Entity.Validation.Common.Interfaces
{
    /// <summary>
    /// Marker on the request validators of this assembly; the host finds the assembly through it
    /// and registers every validator in it.
    /// </summary>
    public interface IDtoValidator
    {
    }
}
