using System.Collections.Generic;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Contracts;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Converts the values of list (list manager) fields between their stored form and their API
    /// form; implemented by ralbeRio.Service.Entity.Mapping.Common.DtoListFieldsCorrector.
    /// </summary>
    public interface IDtoListFieldsCorrector
    {
        void CorrectListFieldsDefaultValues(IEnumerable<IDefaultValue> defaultValues);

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
