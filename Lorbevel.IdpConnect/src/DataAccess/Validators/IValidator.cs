/*
 * Checks an entity; in UserRepository a failed Critical check drops it from GetAll.
 */
namespace Lorbevel.IdpConnect.DataAccess.Validators
{
    interface IValidator<in T> where T : class
    {
        string Comment { get; }
        bool Critical { get; }
        bool Validate(T entity);
    }
}
