/*
 * Creates paging parameters, where both offset and limit may be null.
 */
namespace ZALNETIA.Common.Contracts
{
    public interface IPagingParamsFactory
    {
        IPagingParams CreatePagingParam(int? offset, int? limit);
    }
}
