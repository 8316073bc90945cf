/*
 * Declares the CRUD contract of a ServiceStack REST service for one entity type. Each operation
 * takes its own request DTO type. All operations except Delete answer with the single-entity
 * response DTO, or with a collection of them for the all-items request.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Contracts
{
    /// <summary>
    /// CRUD operations of a REST-based service for one entity type.
    /// </summary>
    public interface IServiceBase<TRequestAll, TRequestById, TRequestPost, TRequestPut, TRequestPatch, TRequestDelete, TResponseSingle>
        where TRequestAll : class, IRequestAll, IRequestDto, IReturn
        where TRequestById : class, IIdentifiableDto, IRequestDto, IReturn
        where TRequestPost : class, IRequestDto, IReturn
        where TRequestPut : class, IIdentifiableDto, IRequestDto, IReturn
        where TRequestPatch : class, IIdentifiableDto, IRequestDto, IReturn
        where TRequestDelete : class, IIdentifiableDto, IRequestDto, IReturn
        where TResponseSingle : class, IResponseDto, new()
    {
        TResponseSingle Get(TRequestById request);

        /// <summary>
        /// The two Get overloads differ only by the request type, so a caller reaches one or the
        /// other by the DTO it passes.
        /// </summary>
        CollectionResponseBase<TResponseSingle> Get(TRequestAll request);

        TResponseSingle Post(TRequestPost request);

        TResponseSingle Put(TRequestPut request);

        TResponseSingle Patch(TRequestPatch request);

        /// <summary>
        /// Delete returns nothing, so a caller learns of a failure only if the call throws.
        /// </summary>
        void Delete(TRequestDelete request);
    }
}
