/*
 * Serves folder requests for several entity kinds (defects, releases, requirements, tests, test
 * sets, test configurations, project tasks and, for the combobox and structure lookups, contacts).
 * Each typed handler runs its work through ExecuteRequest and hands off to a shared private
 * helper, so the request type picks the endpoint while the helpers do the work. Reads turn the
 * flat folder list into trees: either plain trees sorted by name, or combobox trees whose item
 * counts add up over each subtree. Writes go through the folder manager and map results back to
 * responses. A copy operation rebuilds a folder subtree from one entity or project into another,
 * reusing same-named folders and creating the missing ones. A structure lookup turns a
 * slash-separated full folder name into the path of items from the "(All Folders)" root down to
 * that folder.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Folder;
using ralbeRio.Service.Entity.UI.Folder.Contact;
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.UI.Folder.Defect;
using ralbeRio.Service.Entity.UI.Folder.ProjectTask;
using ralbeRio.Service.Entity.UI.Folder.Release;
using ralbeRio.Service.Entity.UI.Folder.Requirement;
using ralbeRio.Service.Entity.UI.Folder.Test;
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;
using ralbeRio.Service.Entity.UI.Folder.TestSet;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Security;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business.Comparers;
using ZALNETIA.Common.Extensions;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Caching;
using NaturalSort.Extension;
using domain = ZALNETIA.Common.Domain;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Every public handler wraps its lambda in ExecuteRequest from SecureRequestServiceBase. None
    /// of them pass entity information on; where the entity matters, the helpers read
    /// _requestContext.EntityCode.
    /// </summary>
    public class FolderService : SecureRequestServiceBase
    {
        /// <summary>
        /// Handles folder reads and writes for the CRUD, tree, structure and combobox paths.
        /// </summary>
        private readonly IFolderManager _folderManager;
        private readonly IDtoMapper _mapper;
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// Stores the user's show-inactive choice each time a folder combobox is built.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Resolves a manager for the current entity code, so the combobox can ask how many
        /// entities sit in each folder.
        /// </summary>
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly IServiceHelpers _serviceHelpers;
        /// <summary>
        /// Used by the copy path for filtered queries, inserts, descendant lookups and
        /// UpdateParentName, where the other operations go through _folderManager.
        /// </summary>
        private readonly IFolderRepository _folderRepository;
        /// <summary>
        /// Used only by the copy path, to check access on both the source and the target entity.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Supplies the user's roles in the target project when a copy crosses projects.
        /// </summary>
        private readonly IMembershipManager _membershipManager;
        /// <summary>
        /// Limits the combobox queries to the folder columns the tree needs.
        /// </summary>
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IStringWithNumbersComparer _stringWithNumbersComparer;


        /// <summary>
        /// Only stores the dependencies; the security, request, notification and caching services
        /// go to the base class.
        /// </summary>
        public FolderService(ISecurityByRequestProvider securityByRequestProvider, IFolderManager folderManager, IDtoMapper mapper,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IPreferenceManager preferenceManager, IUnicodeHelper unicodeHelper, IDynamicManagerFactory dynamicManagerFactory,
            IServiceHelpers serviceHelpers, IFolderRepository folderRepository, ISecurityProvider securityProvider,
            IMembershipManager membershipManager, IFieldsParamsFactory fieldsParamsFactory, IQacServiceCache zalnetiaServiceCache, ICachingContext cachingContext, IStringWithNumbersComparer stringWithNumbersComparer) : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _folderManager = folderManager;
            _mapper = mapper;
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
            _unicodeHelper = unicodeHelper;
            _dynamicManagerFactory = dynamicManagerFactory;
            _serviceHelpers = serviceHelpers;
            _folderRepository = folderRepository;
            _securityProvider = securityProvider;
            _membershipManager = membershipManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            _stringWithNumbersComparer = stringWithNumbersComparer;
        }

        /// <summary>
        /// The seven get-all handlers differ only in request type; each returns the whole folder
        /// tree built by GetAll.
        /// </summary>
        public ResponseFolderCollection Get(DefectFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        public ResponseFolderCollection Get(ReleaseFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        public ResponseFolderCollection Get(RequirementFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        public ResponseFolderCollection Get(TestFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        public ResponseFolderCollection Get(TestSetFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        public ResponseFolderCollection Get(TestConfigurationFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        public ResponseFolderCollection Get(ProjectTaskFolderGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetAll();
            });
        }

        /// <summary>
        /// Each single-folder get returns the folder with r.Id, or lets GetById raise
        /// NotFoundException.
        /// </summary>
        public FolderResponseFull Get(DefectFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        public FolderResponseFull Get(ReleaseFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        public FolderResponseFull Get(RequirementFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        public FolderResponseFull Get(TestFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        public FolderResponseFull Get(TestSetFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        public FolderResponseFull Get(TestConfigurationFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        public FolderResponseFull Get(ProjectTaskFolderGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetById(r.Id);
            });
        }

        /// <summary>
        /// Post handlers map the request into a new domain folder and pass it to AddFolder, which
        /// maps the manager's result back to the response.
        /// </summary>
        public FolderResponseFull Post(DefectFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, DefectFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        public FolderResponseFull Post(ReleaseFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, ReleaseFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        public FolderResponseFull Post(RequirementFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, RequirementFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        public FolderResponseFull Post(TestFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, TestFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        public FolderResponseFull Post(TestConfigurationFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, TestConfigurationFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        public FolderResponseFull Post(TestSetFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, TestSetFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        public FolderResponseFull Post(ProjectTaskFolderPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folderToAdd = _mapper.MapFromRequest<domain.Folder, ProjectTaskFolderPostRequest>(r);

                return AddFolder(folderToAdd);
            });
        }

        /// <summary>
        /// The stored folder is loaded first, so a missing ID fails with NotFoundException before
        /// any mapping. The request is then mapped onto that loaded instance rather than a new one,
        /// and the merged folder is saved through UpdateFolder. The other patch handlers follow the
        /// same sequence.
        /// </summary>
        public FolderResponseFull Patch(DefectFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, DefectFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        public FolderResponseFull Patch(ReleaseFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, ReleaseFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        public FolderResponseFull Patch(RequirementFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, RequirementFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        public FolderResponseFull Patch(TestFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, TestFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        public FolderResponseFull Patch(TestConfigurationFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, TestConfigurationFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        public FolderResponseFull Patch(TestSetFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, TestSetFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        public FolderResponseFull Patch(ProjectTaskFolderPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var folder = _folderManager.Get(r.Id);
                if (folder == null)
                    throw new NotFoundException(
                        string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, r.Id));

                var folderForUpdate = _mapper.MapFromRequest<domain.Folder, ProjectTaskFolderPatchRequest>(r, folder);

                return UpdateFolder(folderForUpdate);
            });
        }

        /// <summary>
        /// DeleteFolder checks existence itself, so an unknown ID gives NotFoundException before
        /// Remove is reached.
        /// </summary>
        public void Delete(DefectFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        public void Delete(ReleaseFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        public void Delete(RequirementFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        public void Delete(TestFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        public void Delete(TestConfigurationFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        public void Delete(TestSetFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        public void Delete(ProjectTaskFolderDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                DeleteFolder(r.Id);
            });
        }

        /// <summary>
        /// Comparing with true means only an explicit true shows inactive folders. The expression
        /// built from the request is passed on to count entities per folder.
        /// </summary>
        public ComboboxResponse Get(DefectFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.Defect.DefectDataResponse, ZALNETIA.Common.Domain.Defect>(r));
            });
        }

        public ComboboxResponse Get(ReleaseFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.Release.ReleaseResponseSingle, ZALNETIA.Common.Domain.Release>(r));
            });
        }

        public ComboboxResponse Get(RequirementFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.Requirement.RequirementResponseSingle, ZALNETIA.Common.Domain.Requirement>(r));
            });
        }

        public ComboboxResponse Get(TestSetFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.TestSet.TestSetResponseSingle, ZALNETIA.Common.Domain.TestSet>(r));
            });
        }

        public ComboboxResponse Get(ProjectTaskFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.Task.TaskResponseSingle, ZALNETIA.Common.Domain.ProjectTask>(r));
            });
        }

        public ComboboxResponse Get(TestFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.Test.TestResponseSingle, ZALNETIA.Common.Domain.Test>(r));
            });
        }

        public ComboboxResponse Get(TestConfigurationFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.TestConfiguration.TestConfigurationResponseSingle, ZALNETIA.Common.Domain.TestConfiguration>(r));
            });
        }

        public ComboboxResponse Get(ContactFoldersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive == true, r.Filter, _serviceHelpers.CreateFilterExpressionFromRequest<Entity.UI.Contact.ContactResponse, ZALNETIA.Common.Domain.Contact>(r));
            });
        }

        /// <summary>
        /// The folder-name variants pass no entity expression, so GetCountsOfEntitiesInFolders
        /// receives null for it.
        /// </summary>
        public ComboboxResponse Get(DefectFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        public ComboboxResponse Get(ReleaseFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        public ComboboxResponse Get(RequirementFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        public ComboboxResponse Get(TestFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        public ComboboxResponse Get(TestSetFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        public ComboboxResponse Get(TestConfigurationFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        public ComboboxResponse Get(ProjectTaskFoldersFolderNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFoldersCombobox(r.ShowInactive, r.Filter);
            });
        }

        /// <summary>
        /// Structure-by-name handlers return the root-to-folder path for r.FullFolderName through
        /// GetFolderStructure.
        /// </summary>
        public ComboboxResponse Post(ContactFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(DefectFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(ProjectTaskFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(ReleaseFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(RequirementFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(TestFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(TestConfigurationFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        public ComboboxResponse Post(TestSetFoldersStructureByNamePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                return GetFolderStructure(r.FullFolderName);
            });
        }

        /// <summary>
        /// Turns flat folders into nested FolderStructure nodes. Each given root gets, as children,
        /// the entries of childFolders whose ParentId equals its Id, built recursively against the
        /// same full list. Every node's Child is a list, empty for leaves. Each level scans the
        /// whole childFolders list, and the ParentId links must form a tree, since a loop would
        /// recurse without end.
        /// </summary>
        private List<FolderStructure> BuildFolderStructure(List<Folder> rootFolders, List<Folder> childFolders)
        {
            var rootStructure = new List<FolderStructure>();

            foreach (var rootFolder in rootFolders)
            {
                var rootStructureItem = new FolderStructure
                {
                    Id = rootFolder.Id,
                    Name = rootFolder.FolderName,
                    Description = rootFolder.Description,
                    IsPublic = rootFolder.IsPublic,
                    Child = BuildFolderStructure(childFolders.Where(x => x.ParentId == rootFolder.Id).ToList(), childFolders)
                };

                rootStructure.Add(rootStructureItem);
            }

            return rootStructure;
        }

        /// <summary>
        /// Copies one folder subtree, or every folder of the source entity when SourceFolderId is
        /// 0, into the target project and entity. The copy lands under TargetFolderId, or at root
        /// level when that is 0. Entity codes that fail to parse end the request silently with
        /// nothing copied.
        /// </summary>
        public void Post(CopyFolderRequest request)
        {
            ExecuteRequest(request, r =>
            {
                if (!Enum.TryParse(r.SourceEntityCode, out EntityCode sourceEntityCode) || !Enum.TryParse(r.TargetEntityCode, out EntityCode targetEntityCode))
                    return;

                // For a copy into another project, the user's roles there are loaded, so the
                // target checks below use the roles held in the target project.
                var targetRoles = r.ProjectId != r.TargetProjectId
                    ? _membershipManager.GetRoles(_requestContext.UserId, r.TargetProjectId)
                    : _requestContext.Roles;

                // Source checks use the request's own roles; the target needs read on the entity,
                // read on its folders and folder create.
                _securityProvider.CheckAccess(AccessType.Read, sourceEntityCode);
                _securityProvider.CheckAccess(AccessType.Read, sourceEntityCode, AccessType.Folder);
                _securityProvider.CheckAccess(targetRoles, AccessType.Read, targetEntityCode);
                _securityProvider.CheckAccess(targetRoles, AccessType.Read, targetEntityCode, AccessType.Folder);
                _securityProvider.CheckAccess(targetRoles, AccessType.Create, targetEntityCode, AccessType.Folder);

                var projectId = r.ProjectId;
                var sourceFolderId = r.SourceFolderId;
                // Limits the query to the source project and entity; a nonzero SourceFolderId
                // narrows it to that single folder, whose descendants are added further down.
                Expression<Func<domain.Folder, bool>> sourceExpression = x => x.ProjectId == projectId && x.EntityCode == sourceEntityCode.ToString();
                if (sourceFolderId != 0)
                    sourceExpression = sourceExpression.And(x => x.Id == sourceFolderId);

                var sourceFolders =
                    _folderRepository
                        .GetCollection(sourceExpression, null, null, null)
                        .ToList();

                var targetProjectId = r.TargetProjectId;
                var targetFolderId = r.TargetFolderId;
                // With TargetFolderId 0, every folder of the target entity in that project is
                // loaded for name matching.
                Expression<Func<domain.Folder, bool>> targetExpression = x => x.ProjectId == targetProjectId && x.EntityCode == targetEntityCode.ToString();
                if (targetFolderId != 0)
                    targetExpression = targetExpression.And(x => x.Id == targetFolderId);

                var targetFolders =
                    _folderRepository.GetCollection(targetExpression, null, null, null).ToList();

                // No source folders means nothing to copy, while a named target folder that does
                // not exist is an error. With TargetFolderId 0 an empty target is accepted and
                // everything is created at root level.
                if (!sourceFolders.Any()) return;
                if (!targetFolders.Any() && targetFolderId != 0) throw new NotFoundException($"The entity {EntityExtension.GetEntityName<domain.Folder>().RemoveS()} with the ID {targetFolderId} was not found.");

                // Descendants are fetched only when a single folder was named, because with ID 0
                // the queries above already returned every folder of the entity.
                if (sourceFolderId > 0) sourceFolders.AddRange(_folderRepository.GetAllChildFolders(sourceFolderId));
                if (targetFolderId > 0) targetFolders.AddRange(_folderRepository.GetAllChildFolders(targetFolderId));

                // Roots are the named folder when one was given, otherwise the folders with
                // ParentId 0. For example, source folder 5 with children 8 and 9 yields one root,
                // 5, whose Child holds 8 and 9.
                var sourceStructure = BuildFolderStructure(sourceFolders.Where(x => (x.Id == sourceFolderId) || x.ParentId == 0).ToList(), sourceFolders);
                var targetStructure = BuildFolderStructure(targetFolders.Where(x => (x.Id == targetFolderId) || x.ParentId == 0).ToList(), targetFolders);

                foreach (var sourceFolder in sourceStructure)
                {
                    // Matching uses exact, case-sensitive names: against the named target folder's
                    // children, or against target root folders when no target folder was named.
                    // Example: copying A (child B) into T, which already holds A with child C,
                    // reuses A, adds B under it and leaves C untouched.
                    FolderStructure targetFolder = targetFolderId > 0 ? targetStructure.FirstOrDefault()?.Child?.FirstOrDefault(x => x.Name == sourceFolder.Name) : targetStructure.FirstOrDefault(x => x.Name == sourceFolder.Name);

                    // An unmatched source root becomes a new active folder owned by the current
                    // user, with ParentId set to TargetFolderId or 0. A matched one keeps its Id
                    // and existing Description.
                    var newFolderId =
                        targetFolder == null ?
                            _folderRepository.Add(new domain.Folder
                            {
                                ProjectId = targetProjectId,
                                FolderName = sourceFolder.Name,
                                Description = sourceFolder.Description,
                                EntityCode = targetEntityCode.ToString(),
                                IsPublic = sourceFolder.IsPublic,
                                IsActive = true,
                                ParentId = targetFolderId > 0 ? targetFolderId : 0,
                                DateCreated = DateTime.Now,
                                DateUpdated = DateTime.Now,
                                UpdateUserId = _requestContext.UserId,
                                OwnerUserId = _requestContext.UserId,
                                DeptId = _requestContext.DeptId
                            }).Id :
                            targetFolder.Id;

                    // A newly created folder has no target children, so the empty list makes every
                    // source child a new folder as well.
                    CopyChildFolders(newFolderId, targetProjectId, targetEntityCode.ToString(), sourceFolder.Child, targetFolder?.Child ?? new List<FolderStructure>());

                    // Runs once per top-level copied folder, after its whole subtree has been
                    // added.
                    _folderRepository.UpdateParentName(newFolderId);
                }
            });
        }

        /// <summary>
        /// Recursive step of the copy. Each source child is matched by exact name among
        /// targetFolders, the children of the target folder it maps to. A match keeps its Id, while
        /// a miss adds an active folder under parentId with IsPublic taken from the source.
        /// Recursion then continues below whichever Id resulted.
        /// </summary>
        private void CopyChildFolders(int parentId, int targetProjectId, string targetEntityCode, List<FolderStructure> sourceFolders, List<FolderStructure> targetFolders)
        {
            foreach (var sourceFolder in sourceFolders)
            {
                FolderStructure targetFolder = targetFolders.FirstOrDefault(x => x.Name == sourceFolder.Name);

                var newFolderId =
                    targetFolder == null ?
                        _folderRepository.Add(new domain.Folder
                        {
                            ProjectId = targetProjectId,
                            FolderName = sourceFolder.Name,
                            Description = sourceFolder.Description,
                            EntityCode = targetEntityCode,
                            IsPublic = sourceFolder.IsPublic,
                            IsActive = true,
                            ParentId = parentId,
                            DateCreated = DateTime.Now,
                            DateUpdated = DateTime.Now,
                            UpdateUserId = _requestContext.UserId,
                            OwnerUserId = _requestContext.UserId,
                            DeptId = _requestContext.DeptId
                        }).Id :
                        targetFolder.Id;

                CopyChildFolders(newFolderId, targetProjectId, targetEntityCode, sourceFolder.Child, targetFolder?.Child ?? new List<FolderStructure>());
            }
        }

        /// <summary>
        /// Returns the chain of folders from the "(All Folders)" item down to the folder whose
        /// FullFolderName equals the argument exactly. Blank input gives an empty item list, and an
        /// unknown name raises NotFoundException.
        /// </summary>
        private ComboboxResponse GetFolderStructure(string fullFolderName)
        {
            var result = new ComboboxResponse()
            {
                Items = new List<ComboboxItem>()
            };

            if (string.IsNullOrWhiteSpace(fullFolderName))
            {
                return result;
            }

            var folder = _folderManager.GetCollection(x => x.FullFolderName == fullFolderName).FirstOrDefault();

            if (folder == null)
            {
                throw new NotFoundException($"No folder with the '{fullFolderName}' full name was found.");
            }

            result.Items.Add(new ComboboxItem
            {
                Value = folder.Id.ToString(),
                Caption = _unicodeHelper.Decode(folder.FolderName)
            });


            // Every prefix ending before a '/' is a candidate ancestor name: "A/B/C" yields "A/B"
            // and then "A". A name with no '/' yields none, so the walk below is skipped.
            var folderFull = folder.FullFolderName;
            if (!string.IsNullOrWhiteSpace(folderFull))
            {
                var index = folderFull.LastIndexOf('/');
                List<string> parents = null;

                while (index != -1)
                {
                    if (parents == null)
                    {
                        parents = new List<string>();
                    }

                    folderFull = folderFull.Substring(0, index);

                    parents.Add(folderFull);

                    index = folderFull.LastIndexOf('/');
                }

                if (parents != null && parents.Any())
                {
                    var parentsArray = parents.ToArray();

                    // Ancestors are loaded in one query by full name and then linked through
                    // ParentId, so the added items follow the stored parent chain rather than the
                    // order of the name split.
                    var parentFolders = _folderManager
                        .GetCollection(x => parentsArray.Contains(x.FullFolderName))
                        .ToList();

                    // Walks up from the found folder, adding each parent. It stops at a root
                    // (ParentId 0) or when a parent is not among those loaded, leaving a partial
                    // path.
                    while (folder.ParentId != 0)
                    {
                        folder = parentFolders.FirstOrDefault(x => x.Id == folder.ParentId);

                        if (folder == null)
                        {
                            break;
                        }

                        result.Items.Add(new ComboboxItem
                        {
                            Value = folder.Id.ToString(),
                            Caption = _unicodeHelper.Decode(folder.FolderName)
                        });
                    }
                }
            }

            // Items were added leaf first, so after the "(All Folders)" item with value 0 is
            // appended, reversing gives root-first order: for "A/B/C" the result is (All Folders),
            // A, B, C.
            result.Items.Add(new ComboboxItem
            {
                Value = "0",
                Caption = "(All Folders)"
            });

            if (result.Items.Count > 1)
            {
                result.Items.Reverse();
            }

            // Count and Total both equal the path length, including the "(All Folders)" item.
            result.Count = result.Items.Count;
            result.Total = result.Items.Count;
            return result;
        }

        /// <summary>
        /// Loads every folder the manager returns and builds name-sorted trees from the roots with
        /// ParentId 0. Total is the number of folders loaded and Count the number of nodes placed
        /// in trees, so a folder whose parent is not in the loaded set counts toward Total only.
        /// </summary>
        private ResponseFolderCollection GetAll()
        {
            var folders = _folderManager.GetCollection(null).ToList();
            // Incremented once per tree node by CreateFolderTree through its ref parameter.
            var foldersCount = 0;
            var fundFolders = folders
                .Where(x => x.ParentId == 0)
                .OrderBy(x => x.FolderName)
                .Select(x => CreateFolderTree(x, folders, ref foldersCount))
                .ToArray();
            var collection = new CollectionResponseBase<FolderResponse>
            {
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = foldersCount,
                        Total = folders.Count
                    }
                },
                Results = fundFolders
            };

            if (collection.Results != null)
            {
                foreach (var folder in collection.Results)
                {
                    _unicodeHelper.Decode(folder);
                }
            }

            return new ResponseFolderCollection
            {
                Metadata = collection.Metadata,
                Results = collection.Results?.ToList() ?? new List<FolderResponse>()
            };
        }

        /// <summary>
        /// Depth-first builder. Children are the folders whose ParentId matches parentFolder.Id,
        /// sorted by FolderName and built recursively before this node is counted, so foldersCount
        /// grows in post-order. Each level scans the full folder list.
        /// </summary>
        private FolderResponse CreateFolderTree(Folder parentFolder, List<Folder> folders, ref int foldersCount)
        {
            var fundFolderResponse = new FolderResponse
            {
                Id = parentFolder.Id,
                Name = parentFolder.FolderName,
                Description = parentFolder.Description,
                IsActive = parentFolder.IsActive
            };

            var childFolders = new List<FolderResponse>();

            foreach (var folder in folders.Where(fldr => fldr.ParentId == parentFolder.Id).OrderBy(fldr => fldr.FolderName))
            {
                childFolders.Add(CreateFolderTree(folder, folders, ref foldersCount));
            }

            fundFolderResponse.Children = childFolders;
            foldersCount++;

            _unicodeHelper.Decode(fundFolderResponse);

            return fundFolderResponse;
        }

        /// <summary>
        /// Maps the stored folder to a full response; a null from the manager becomes
        /// NotFoundException naming the request's entity code and the ID.
        /// </summary>
        private FolderResponseFull GetById(int folderId)
        {
            var result = _folderManager.Get(folderId);
            if (result == null)
                throw new NotFoundException(
                    string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, folderId));

            var folderResponse = _mapper.MapToResponse<FolderResponseFull, domain.Folder>(result);

            _unicodeHelper.Decode(folderResponse);

            return folderResponse;
        }

        /// <summary>
        /// The response is mapped from the folder the manager returns after adding, not from the
        /// mapped input.
        /// </summary>
        private FolderResponseFull AddFolder(domain.Folder folderToAdd)
        {
            var result = _folderManager.Add(folderToAdd);

            var folderResponse = _mapper.MapToResponse<FolderResponseFull, domain.Folder>(result);

            _unicodeHelper.Decode(folderResponse);

            return folderResponse;
        }

        /// <summary>
        /// The return value of Update is not used; the response is mapped from the same instance
        /// that was passed in.
        /// </summary>
        private FolderResponseFull UpdateFolder(domain.Folder folderForUpdate)
        {
            _folderManager.Update(folderForUpdate);

            var folderResponse = _mapper.MapToResponse<FolderResponseFull, domain.Folder>(folderForUpdate);

            _unicodeHelper.Decode(folderResponse);

            return folderResponse;
        }

        /// <summary>
        /// Existence is checked first, so an unknown ID gives NotFoundException before Remove is
        /// called.
        /// </summary>
        private void DeleteFolder(int folderId)
        {
            if (_folderManager.Get(folderId) == null)
                throw new NotFoundException(
                    string.Format("The entity {0} with the ID {1} was not found.", _requestContext.EntityCode, folderId));

            _folderManager.Remove(folderId);
        }

        /// <summary>
        /// Builds the folder combobox tree for the current entity. An optional active-only and
        /// name-filter predicate selects folders, and search mode pulls in their missing ancestors.
        /// Entity counts are then looked up per folder, and everything is nested under a synthetic
        /// "(All Folders)" item.
        /// </summary>
        private ComboboxResponse GetFoldersCombobox(bool showInactive, string filter, LambdaExpression whereExpression = null)
        {
            // Starts from a null predicate that And extends; with showInactive true and no filter
            // it stays null and is passed to GetCollection that way.
            var expression = (System.Linq.Expressions.Expression<Func<Folder, bool>>)null;
            var searchMode = false;

            if (!showInactive)
            {
                expression = expression.And(x => x.IsActive);
            }

            if (!string.IsNullOrWhiteSpace(filter))
            {
                // Matches anywhere in the full path, so filtering "B" also finds "A/B/C". Search
                // mode then makes sure each match can be reached from the root.
                expression = expression.And(x => x.FullFolderName.Contains(filter));
                searchMode = true;
            }

            // The preference is saved before the query, so it is stored even when the query is
            // refused below.
            _preferenceManager.SaveFoldersShowInactive(_requestContext.EntityCode, showInactive, _requestContext.UserId, _requestContext.ProjId);

            List<Folder> folders = new List<Folder>();

            try
            {
                // Only these five columns are requested; the tree and item building below reads no
                // other folder fields.
                var folderRetrievalFields = _fieldsParamsFactory.CreateFieldsParams<Folder>(x => x.Id, x => x.FolderName, x => x.ParentId, x => x.IsActive, x => x.Description);
                folders = _folderManager.GetCollection(expression, null, null, folderRetrievalFields).ToList();
                if (searchMode)
                {
                    // Collects the ParentIds of matches whose parent is not loaded. Each pass
                    // fetches those parents by Id, without the active filter, and repeats for
                    // their parents until none are missing or a fetch returns nothing. Example: a
                    // match C under B under A loads B on the first pass, A on the second, and
                    // stops because A has ParentId 0.
                    var parentsIds = folders.Where(f => f.ParentId != 0).Where(p => folders.All(f => f.Id != p.ParentId)).Select(f => f.ParentId).ToList();
                    while (parentsIds.Any())
                    {
                        var idsArray = parentsIds.ToArray();
                        var parentFolders = _folderManager.GetCollection(f => idsArray.Contains(f.Id), null, null, folderRetrievalFields).ToList();
                        folders.AddRange(parentFolders);
                        parentsIds = parentFolders.Where(f => f.ParentId != 0).Where(p => folders.All(f => f.Id != p.ParentId)).Select(f => f.ParentId).ToList();
                    }
                }
            }
            catch (AccessDeniedException)
            {
                // Denied access to the folders yields an empty combobox instead of an error.
                return new ComboboxResponse()
                {
                    Total = 0,
                    Count = 0,
                    Items = new List<ComboboxItem>(),
                };
            }

            // Per-folder entity counts for the current entity code, with whereExpression passed
            // through.
            var entitiesCounts = _dynamicManagerFactory.Create(_requestContext.EntityCode).GetCountsOfEntitiesInFolders(whereExpression);

            var foldersCount = 0;

            // The synthetic root has Id 0, the key under which root folders (ParentId 0) are
            // grouped, so they become its children. ParentId -1 keeps it out of its own child
            // group, which would otherwise recurse without end.
            var allFolders = new Folder
            {
                FolderName = "(All Folders)",
                Id = 0,
                ParentId = -1,
                IsActive = true
            };

            folders.Add(allFolders);

            // Maps each ParentId to its children sorted case-insensitively in natural order, so
            // "Folder 2" comes before "Folder 10". GroupBy yields unique keys, so Add cannot
            // collide.
            var foldersDic = new Dictionary<int, IEnumerable<Folder>>();

            folders.GroupBy(x => x.ParentId).ToList().ForEach(x =>
            {
                foldersDic.Add(x.Key, x.Select(p => p).OrderBy(y => y.FolderName, StringComparer.OrdinalIgnoreCase.WithNaturalSort()));
            });

            var response = new List<ComboboxItem>()
            {
                CreateComboItem(allFolders, foldersDic, ref foldersCount, entitiesCounts)
            }
            ;

            // Total counts every loaded folder plus the synthetic root; Count counts only the
            // items reached from the root.
            var result = new ComboboxResponse()
            {
                Total = folders.Count,
                Count = foldersCount,
                Items = response
            };

            _unicodeHelper.Decode(result);

            return result;
        }

        /// <summary>
        /// Builds one combobox node and, recursively, its children. A real folder's own count is
        /// its entry in entitiesCount, or 0. The root with Id 0 sums the entries whose FolderId is
        /// null or 0, the entities in no folder. RecalculateItemsCount then adds the children's
        /// totals.
        /// </summary>
        private ComboboxItem CreateComboItem(Folder parentFolder, Dictionary<int, IEnumerable<Folder>> folders, ref int foldersCount, List<FolderEntitiesCount> entitiesCount)
        {
            var fundFolderResponse = new ComboboxItem
            {
                Value = parentFolder.Id.ToString(),
                Caption = parentFolder.FolderName,
                Description = parentFolder.Description,
                IsActive = parentFolder.IsActive,
                ItemsCount = parentFolder.Id != 0 ? entitiesCount.FirstOrDefault(x => x.FolderId == parentFolder.Id)?.Count ?? 0 : entitiesCount.Where(x => x.FolderId == null || x.FolderId == 0).Sum(x => x.Count)
            };

            var children = new List<ComboboxItem>();
            foldersCount++;

            // Leaves have no dictionary entry, so TryGetValue fails and they keep an empty Items
            // list.
            if (folders.TryGetValue(parentFolder.Id, out IEnumerable<Folder> childFolders))
            {
                foreach (var folder in childFolders)
                {
                    children.Add(CreateComboItem(folder, folders, ref foldersCount, entitiesCount));
                }
            }

            fundFolderResponse.Items = children;

            fundFolderResponse.ItemsCount = RecalculateItemsCount(fundFolderResponse, children);

            return fundFolderResponse;
        }

        /// <summary>
        /// Adds each child's ItemsCount, already a subtree total, onto the parent in place and
        /// returns it. Example: A owns 2, child B holds 3, and child C owns 1 with child D holding
        /// 4; C becomes 5 and A becomes 2 + 3 + 5 = 10.
        /// </summary>
        private int RecalculateItemsCount(ComboboxItem parentItem, List<ComboboxItem> childItems)
        {
            if (childItems == null || !childItems.Any())
            {
                return parentItem.ItemsCount;
            }

            foreach (var childItem in childItems)
            {
                parentItem.ItemsCount += childItem.ItemsCount;
            }

            return parentItem.ItemsCount;
        }

        /// <summary>
        /// Minimal tree node for the copy path. BuildFolderStructure always sets Child to a list,
        /// empty for leaves, which CopyChildFolders iterates.
        /// </summary>
        private class FolderStructure
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public bool IsPublic { get; set; }

            public List<FolderStructure> Child { get; set; }
        }
    }
}
