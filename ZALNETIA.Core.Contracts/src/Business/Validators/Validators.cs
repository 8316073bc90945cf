/*
 * Two single-method contracts that validate an email address or phone string.
 */
namespace ZALNETIA.Core.Contracts.Business.Validators
{
    public interface IEmailValidator
    {
        bool IsValid(string email);
    }

    public interface IPhoneValidator
    {
        bool IsValid(string phone);
    }
}
