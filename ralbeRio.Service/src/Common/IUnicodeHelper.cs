using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Encodes requests and decodes responses (and single strings) through IUnicodeConverter;
    /// implemented by ralbeRio.Service.Common.UnicodeHelper.
    /// </summary>
    public interface IUnicodeHelper
    {
        void Encode<TRequest>(TRequest entity)
            where TRequest : class, IRequestDto;

        string Encode(string value);

        void Decode<TResponse>(TResponse entity)
            where TResponse : class, IResponseDto;

        string Decode(string value);
    }
}
