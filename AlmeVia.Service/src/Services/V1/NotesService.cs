/*
 * Handles notes through the notes manager: a paged list of all notes, reading one by id, creating,
 * updating and deleting. Every handler first replaces the request's EntityCode with its prepared
 * form, then does its work inside ExecuteRequest from the secure base.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Notes;

namespace AlmeVia.Service.Services.V1
{
    public class NotesService: SecureRequestServiceBase
    {
        private readonly INotesManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public NotesService(INotesManager manager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _manager = manager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
        }

        public virtual CollectionResponseBase<ResponseNoteSingle> Get(RequestNotesAll request)
        {
            // The prepared EntityCode rides on the request into ExecuteRequest; the manager calls
            // here take only paging parameters or an id.
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request,
                r =>
                {
                    var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                    // No filter is applied: GetAll takes only the paging parameters, and Count()
                    // with no arguments supplies the total beside the page.
                    var response = _manager.GetAll(iPagingParams);

                    return _mapper.MapToResponse<ResponseNoteSingle, Note>(response, iPagingParams, _manager.Count());
                });

        }

        public virtual ResponseNoteSingle Get(RequestNotesById request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                var response = _manager.Get(r.Id);
                return _mapper.MapToResponse<ResponseNoteSingle, Note>(response);
            });
        }

        public virtual ResponseNoteSingle Post(RequestNotesPost request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                // The new Note is built from the request by the mapper and stored by Add; the
                // response maps what Add returns, not the request.
                var entity = _mapper.MapFromRequest<Note, RequestNotesPost>(r);
                var response = _manager.Add(entity);

                return _mapper.MapToResponse<ResponseNoteSingle, Note>(response);
            });
        }

        public virtual ResponseNoteSingle Put(RequestNotesPut request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r =>
            {
                // The stored note is loaded first and the request's values are mapped onto that
                // instance, so Update receives the loaded entity rather than one built only from
                // the request.
                var note = _manager.Get(r.Id);
                note = _mapper.MapFromRequest<Note, RequestNotesPut>(r, note);

                var response = _manager.Update(note);

                return _mapper.MapToResponse<ResponseNoteSingle, Note>(response);
            });
        }

        public virtual void Delete(RequestNotesDelete request)
        {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            ExecuteRequest(request, r =>
            {
                // Remove is given only the Id.
                _manager.Remove(r.Id);
            });
        }
    }
}
