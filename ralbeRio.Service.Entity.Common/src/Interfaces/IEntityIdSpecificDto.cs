namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to entities that have an unique identified, such as a test case or a release
    /// This is useful, because DTOs for updating entities can use the same <see cref="IEntityIdSpecificDto" /> 
    /// or <see cref="IEntityIdSpecificDto{T}"/> to ease development of the major routing handler.
    ///
    /// Otherwise the only thing that would need to be done is change the name of the Id field from Id to TestCaseId or vice-versa from TestCaseId
    /// to Id for the handler to know it should use the standard Id field.
    ///
    /// This makes life easier, and makes the resulting code look more uniform.
    /// </summary>
    public interface IEntityIdSpecificDto
    {
    }

    /// <summary>
    /// <inheritdoc cref="IEntityIdSpecificDto" />
    /// </summary>
    /// <typeparam name="T">The type of the identifier</typeparam>
    public interface IEntityIdSpecificDto<T>: IEntityIdSpecificDto
    {
        /// <summary>
        /// Handlers can read a standard Id field through this interface, whatever the identifier's
        /// type.
        /// </summary>
        T Id { get; set; }
    }
}
