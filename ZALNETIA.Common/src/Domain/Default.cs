namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// This class was created to make our life a little easier when working with our WCF aspect. Our WCF controller
    /// evenutally is going to ask for a class. We don't want to burden the author of each service. So this will be our
    /// bogus default in the cases where we don't want to send anything back.
    /// </summary>
    public class Default : Contracts.IEntity
    {
    }
}
