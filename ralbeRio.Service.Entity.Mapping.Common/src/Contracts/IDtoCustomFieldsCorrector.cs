/*
 * Declares the custom field corrections applied to default values, response DTOs, request DTOs and
 * single request values, each chosen by an entity type argument.
 */
using System.Collections.Generic;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Contracts;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Converts custom field values between their stored form and their API form; implemented by
    /// ralbeRio.Service.Entity.Mapping.Common.DtoCustomFieldsCorrector.
    /// </summary>
    public interface IDtoCustomFieldsCorrector
    {
        void CorrectCustomFieldsDefaultValues<TEntity>(IEnumerable<IDefaultValue> defaultValues)
            where TEntity : class, IEntity;

        /// <summary>
        /// The type arguments come in different orders: response first here, but entity first in
        /// CorrectRequest, so check the order when calling.
        /// </summary>
        void CorrectResponse<TResponse, TEntity>(TResponse response)
            where TResponse : class, IResponseDto
            where TEntity : class, IEntity;

        void CorrectRequest<TEntity, TRequest>(TRequest request)
            where TEntity : class, IEntity
            where TRequest : class, IRequestDto;

        string CorrectRequestValue<TEntity>(string fieldName, string value)
            where TEntity : class, IEntity;
    }
}
