/*
 * Routes every attachment request type to one of the shared file helpers and tags the call with
 * the EntityCode of the record type that owns the file. Each handler passes its request and a
 * lambda to ExecuteRequest. Typed handlers return whatever ExecuteRequest gives back for that
 * lambda. Download handlers use a block-bodied lambda instead, so their result comes back through
 * a captured local. Add and update handlers copy the same five upload fields into a FileForAdd.
 * List handlers also forward ListManagerId, and the single Test add forwards StepSeq. The
 * temporary-file handlers use no entity code, record id or project.
 */
using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.UI.File.ExploratoryTest;
using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;
using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;
using ralbeRio.Service.Entity.UI.File.List;
using ralbeRio.Service.Entity.UI.File.ProjectTask;
using ralbeRio.Service.Entity.UI.File.Release;
using ralbeRio.Service.Entity.UI.File.Requirement;
using ralbeRio.Service.Entity.UI.File.TemporaryFiles;
using ralbeRio.Service.Entity.UI.File.Test;
using ralbeRio.Service.Entity.UI.File.TestAutomation;
using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.UI.File.TestRunResult;
using ralbeRio.Service.Entity.UI.File.TestSchedule;
using ralbeRio.Service.Entity.UI.File.TestSet;
using ralbeRio.Service.Entity.UI.File.TestStep;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// One handler per file route of ralbeRio.Service.Entity UI/File/** (the helpers are in FileService.cs). The second
    /// POST /ui/projects/{ProjectId}/temporaryfiles DTO (DefectFileTemporaryFilesPostRequest) repeats
    /// TemporaryFilePostRequest's route and is not handled, so the route stays single.
    /// </summary>
    public partial class FileService
    {
        /// <summary>
        /// Copies the five upload fields from the request into a new FileForAdd and calls
        /// UpdateFile with true as its last argument. The Put handler for the same entity passes
        /// false, and that flag is the only difference between the Patch and Put handlers of every
        /// entity in this class. Only the record Id and FileId locate the file, and no ProjectId is
        /// passed to UpdateFile. Any new upload field on the requests has to be added to every one
        /// of these FileForAdd initializers by hand.
        /// </summary>
        public FileResponse Patch(DefectFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Defect, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        /// <summary>
        /// A single add calls AddFile with the arguments in this order: entity code, ProjectId,
        /// record Id, then the FileForAdd. Of the helpers here, only AddFile and AddFiles take a
        /// project id. Update, delete, get and download identify the file by record Id and file id
        /// or name alone.
        /// </summary>
        public FileResponse Post(DefectFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.Defect, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        /// <summary>
        /// This is the same UpdateFile call as the Defect Patch handler above. The only difference
        /// is false as the final argument, which every Put handler in this class passes in place of
        /// Patch's true.
        /// </summary>
        public FileResponse Put(DefectFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Defect, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        /// <summary>
        /// Downloads a file by its name rather than its id. The return type is object because the
        /// handler hands back whatever DownloadFileByName produced, with no typed response wrapper.
        /// </summary>
        public object Get(DefectFileDownloadByFileNameRequest request)
        {
            // The lambda below captures this local. Its block body discards the helper's return
            // value, so this assignment is the only way the download result leaves the lambda.
            object result = null;
            // Inline and View are merged with || into one argument. For example, Inline=false and
            // View=true gives true, and the helper gets false only when both flags are false.
            // Thumbnail is passed on its own as the next argument.
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.Defect, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            // If ExecuteRequest returned without running the lambda through its assignment, null
            // is returned here.
            return result;
        }

        /// <summary>
        /// Passes the request's Files collection to AddFiles in one call. ProjectId goes in ahead
        /// of the record Id, as in the single add. The result is a ResponseFilesCollection, not a
        /// single FileResponse.
        /// </summary>
        public ResponseFilesCollection Post(DefectFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.Defect, r.ProjectId, r.Id, r.Files));

        /// <summary>
        /// Bulk delete is exposed as a Post handler with no return value. The request's FileIds
        /// collection goes to DeleteFiles as it is, together with the entity code and record Id.
        /// </summary>
        public void Post(DefectFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.Defect, r.Id, r.FileIds));

        /// <summary>
        /// A single delete needs only the record Id and the FileId. Nothing from the request is
        /// returned, so the caller learns of a failure only through whatever ExecuteRequest does
        /// with an exception from DeleteFile.
        /// </summary>
        public void Delete(DefectFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.Defect, r.Id, r.FileId));

        /// <summary>
        /// This has the same shape as the by-name download above. Here the file is located by
        /// FileId through DownloadFile, and the Inline/View merge and the Thumbnail flag are
        /// handled identically.
        /// </summary>
        public object Get(DefectFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.Defect, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// A typed lookup of one file by FileId through GetFile. It returns a FileResponse, unlike
        /// the download handlers, which return an untyped object.
        /// </summary>
        public FileResponse Get(DefectFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.Defect, r.Id, r.FileId));

        /// <summary>
        /// Lists the files attached to one record. Only the entity code and record Id reach
        /// GetFiles, so no paging, sorting or filtering value is taken from the request here.
        /// </summary>
        public ResponseFilesCollection Get(DefectFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.Defect, r.Id));

        /// <summary>
        /// The ExploratoryTest handlers start here. For this entity the class has bulk add and
        /// delete, single add and delete, both downloads and the list. No handler here updates an
        /// ExploratoryTest file or fetches one by id.
        /// </summary>
        public ResponseFilesCollection Post(ExploratoryTestFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.ExploratoryTest, r.ProjectId, r.Id, r.Files));

        public void Post(ExploratoryTestFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.ExploratoryTest, r.Id, r.FileIds));

        public void Delete(ExploratoryTestFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.ExploratoryTest, r.Id, r.FileId));

        /// <summary>
        /// Takes the by-name download path with EntityCode.ExploratoryTest. The result travels
        /// through the captured local as in the Defect version.
        /// </summary>
        public object Get(ExploratoryTestFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.ExploratoryTest, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// Takes the by-id download path for exploratory tests. Either Inline or View makes the
        /// helper's third flag true.
        /// </summary>
        public object Get(ExploratoryTestFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.ExploratoryTest, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public ResponseFilesCollection Get(ExploratoryTestFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.ExploratoryTest, r.Id));

        /// <summary>
        /// Creates one attachment on an exploratory test from the request's five upload fields. It
        /// returns the single FileResponse produced by AddFile.
        /// </summary>
        public FileResponse Post(ExploratoryTestFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.ExploratoryTest, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        /// <summary>
        /// The ExploratoryTestResult handlers begin with the bulk add. Like ExploratoryTest, this
        /// entity has no Patch, Put or get-by-id handler in this class, so a result's attachments
        /// can be added, listed, downloaded and deleted but not edited here.
        /// </summary>
        public ResponseFilesCollection Post(ExploratoryTestResultFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.ExploratoryTestResult, r.ProjectId, r.Id, r.Files));

        /// <summary>
        /// Download by file name for exploratory test results. It is otherwise identical to the
        /// other DownloadFileByName handlers.
        /// </summary>
        public object Get(ExploratoryTestResultFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.ExploratoryTestResult, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public void Post(ExploratoryTestResultFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.ExploratoryTestResult, r.Id, r.FileIds));

        public void Delete(ExploratoryTestResultFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.ExploratoryTestResult, r.Id, r.FileId));

        public object Get(ExploratoryTestResultFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.ExploratoryTestResult, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public ResponseFilesCollection Get(ExploratoryTestResultFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.ExploratoryTestResult, r.Id));

        /// <summary>
        /// Single add for exploratory test results, with no optional AddFile arguments. It is the
        /// last handler for this entity before the ExploratoryTestStep group.
        /// </summary>
        public FileResponse Post(ExploratoryTestResultFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.ExploratoryTestResult, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        /// <summary>
        /// The ExploratoryTestStep handlers cover the same operations as the two exploratory groups
        /// above: bulk add and delete, single add and delete, downloads and the list.
        /// </summary>
        public ResponseFilesCollection Post(ExploratoryTestStepFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.ExploratoryTestStep, r.ProjectId, r.Id, r.Files));

        public void Post(ExploratoryTestStepFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.ExploratoryTestStep, r.Id, r.FileIds));

        public void Delete(ExploratoryTestStepFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.ExploratoryTestStep, r.Id, r.FileId));

        public object Get(ExploratoryTestStepFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.ExploratoryTestStep, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(ExploratoryTestStepFileDownloadRequest request)
        {
            object result = null;
            // Merges Inline and View before calling DownloadFile with the step's record Id and
            // FileId. Null is returned if ExecuteRequest does not run the lambda through its
            // assignment.
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.ExploratoryTestStep, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public ResponseFilesCollection Get(ExploratoryTestStepFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.ExploratoryTestStep, r.Id));

        public FileResponse Post(ExploratoryTestStepFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.ExploratoryTestStep, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        /// <summary>
        /// The List handlers pass r.ListManagerId as an extra trailing argument to every helper
        /// they call. List is the only entity in this class whose calls carry a third identifier
        /// besides the entity code and the record id.
        /// </summary>
        public ResponseFilesCollection Post(ListFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.List, r.ProjectId, r.Id, r.Files, r.ListManagerId));

        public void Post(ListFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.List, r.Id, r.FileIds, r.ListManagerId));

        /// <summary>
        /// DeleteFile receives the ListManagerId after the FileId, matching the order the List bulk
        /// delete uses after FileIds.
        /// </summary>
        public void Delete(ListFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.List, r.Id, r.FileId, r.ListManagerId));

        public object Get(ListFileDownloadByFileNameRequest request)
        {
            object result = null;
            // ListManagerId follows the Thumbnail flag here, in the same trailing position it
            // takes after the update flag in the List UpdateFile calls.
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.List, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail, r.ListManagerId); });
            return result;
        }

        public object Get(ListFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.List, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail, r.ListManagerId); });
            return result;
        }

        public FileResponse Get(ListFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.List, r.Id, r.FileId, r.ListManagerId));

        public ResponseFilesCollection Get(ListFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.List, r.Id, r.ListManagerId));

        /// <summary>
        /// Uses the Patch form of UpdateFile (flag true), with ListManagerId appended after that
        /// flag.
        /// </summary>
        public FileResponse Patch(ListFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.List, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true, r.ListManagerId));

        /// <summary>
        /// listManagerId is passed by name, as stepSeq is in the Test add handler. Any other
        /// optional parameters of AddFile therefore keep their defaults.
        /// </summary>
        public FileResponse Post(ListFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.List, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, listManagerId: r.ListManagerId));

        /// <summary>
        /// Uses the Put form of UpdateFile (flag false), with ListManagerId appended after that
        /// flag.
        /// </summary>
        public FileResponse Put(ListFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.List, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false, r.ListManagerId));

        /// <summary>
        /// The ProjectTask handlers begin here. ProjectTask has the full set in this class: both
        /// downloads, get by id, the list, Patch, Post, Put, bulk add and delete, and single
        /// delete.
        /// </summary>
        public object Get(ProjectTaskFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.ProjectTask, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(ProjectTaskFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.ProjectTask, r.Id, r.FileId));

        public ResponseFilesCollection Get(ProjectTaskFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.ProjectTask, r.Id));

        /// <summary>
        /// ProjectTask Patch, passing true to UpdateFile. The matching Put handler passes false.
        /// </summary>
        public FileResponse Patch(ProjectTaskFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.ProjectTask, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public FileResponse Post(ProjectTaskFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.ProjectTask, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        public FileResponse Put(ProjectTaskFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.ProjectTask, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        public ResponseFilesCollection Post(ProjectTaskFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.ProjectTask, r.ProjectId, r.Id, r.Files));

        public void Post(ProjectTaskFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.ProjectTask, r.Id, r.FileIds));

        public void Delete(ProjectTaskFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.ProjectTask, r.Id, r.FileId));

        /// <summary>
        /// The by-name download for project tasks closes this entity's group.
        /// </summary>
        public object Get(ProjectTaskFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.ProjectTask, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// The Release handlers cover the same full set of operations as ProjectTask, listed in a
        /// different order.
        /// </summary>
        public ResponseFilesCollection Post(ReleaseFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.Release, r.ProjectId, r.Id, r.Files));

        public void Post(ReleaseFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.Release, r.Id, r.FileIds));

        public object Get(ReleaseFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.Release, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// A single delete of a release attachment by record Id and FileId.
        /// </summary>
        public void Delete(ReleaseFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.Release, r.Id, r.FileId));

        public object Get(ReleaseFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.Release, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(ReleaseFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.Release, r.Id, r.FileId));

        public ResponseFilesCollection Get(ReleaseFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.Release, r.Id));

        /// <summary>
        /// Release Patch. The FileForAdd is built field by field from the request, like every other
        /// update in this class.
        /// </summary>
        public FileResponse Patch(ReleaseFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Release, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public FileResponse Post(ReleaseFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.Release, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        public FileResponse Put(ReleaseFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Release, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        /// <summary>
        /// The Requirement handlers follow the same full set and argument order as Release, with
        /// EntityCode.Requirement.
        /// </summary>
        public ResponseFilesCollection Post(RequirementFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.Requirement, r.ProjectId, r.Id, r.Files));

        public void Post(RequirementFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.Requirement, r.Id, r.FileIds));

        public void Delete(RequirementFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.Requirement, r.Id, r.FileId));

        public object Get(RequirementFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.Requirement, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(RequirementFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.Requirement, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(RequirementFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.Requirement, r.Id, r.FileId));

        public ResponseFilesCollection Get(RequirementFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.Requirement, r.Id));

        /// <summary>
        /// Requirement Patch passes true to UpdateFile, and Put below passes false.
        /// </summary>
        public FileResponse Patch(RequirementFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Requirement, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public FileResponse Post(RequirementFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.Requirement, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        public FileResponse Put(RequirementFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Requirement, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        /// <summary>
        /// A temporary file is addressed only by its TemporaryFileName and the FileName passed
        /// alongside it. There is no entity code, record id or project. Only the request's Inline
        /// flag is read, with no View to merge. The fourth argument is false here and true in the
        /// thumbnail handler below.
        /// </summary>
        public object Get(TemporaryFileDownloadGetRequest request)
        {
            object result = null;
            // The third argument comes from the request here. The thumbnail handler fixes it to
            // true instead.
            ExecuteRequest(request, r => { result = DownloadTemporaryFile(r.TemporaryFileName, r.FileName, r.Inline, false); });
            return result;
        }

        /// <summary>
        /// The lambda ignores r, because AddTemporaryFile takes no arguments and no property of the
        /// request reaches it through this call. The add and update handlers above carry a
        /// TemporaryFileName of the same kind that the temporary download handlers look files up
        /// by.
        /// </summary>
        public FileResponse Post(TemporaryFilePostRequest request) =>
            ExecuteRequest(request, r => AddTemporaryFile());

        public object Get(TemporaryFileThumbnailGetRequest request)
        {
            object result = null;
            // Both boolean arguments are fixed to true. Apart from the two names, nothing in the
            // request affects this call.
            ExecuteRequest(request, r => { result = DownloadTemporaryFile(r.TemporaryFileName, r.FileName, true, true); });
            return result;
        }

        /// <summary>
        /// The Test handlers cover single delete, download by id, get by id, the list, Patch, Post
        /// and Put. No bulk or by-name handler in this class uses EntityCode.Test.
        /// </summary>
        public void Delete(TestFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.Test, r.Id, r.FileId));

        public object Get(TestFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.Test, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(TestFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.Test, r.Id, r.FileId));

        public ResponseFilesCollection Get(TestFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.Test, r.Id));

        public FileResponse Patch(TestFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Test, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        /// <summary>
        /// Only this add forwards StepSeq, by name, to AddFile. The Test Patch and Put handlers
        /// call UpdateFile without it, so StepSeq is supplied only when a file is added.
        /// </summary>
        public FileResponse Post(TestFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.Test, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, stepSeq: r.StepSeq));

        public FileResponse Put(TestFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.Test, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        /// <summary>
        /// TestAutomation requests are tagged EntityCode.Automation, not a code named after the
        /// request. This by-name handler and the by-id download below are the only handlers in this
        /// class that use that code.
        /// </summary>
        public object Get(TestAutomationFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.Automation, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// The Automation download by FileId has the same shape as the other DownloadFile handlers.
        /// </summary>
        public object Get(TestAutomationFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.Automation, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// The TestConfiguration handlers begin here and cover the full set of operations: both
        /// downloads, get by id, the list, Patch, Post, Put, bulk add and delete, and single
        /// delete.
        /// </summary>
        public object Get(TestConfigurationFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.TestConfiguration, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(TestConfigurationFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.TestConfiguration, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(TestConfigurationFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.TestConfiguration, r.Id, r.FileId));

        public ResponseFilesCollection Get(TestConfigurationFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.TestConfiguration, r.Id));

        /// <summary>
        /// TestConfiguration Patch, which differs from the Put below only in the true flag.
        /// </summary>
        public FileResponse Patch(TestConfigurationFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestConfiguration, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public FileResponse Post(TestConfigurationFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.TestConfiguration, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        public FileResponse Put(TestConfigurationFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestConfiguration, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        public ResponseFilesCollection Post(TestConfigurationFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.TestConfiguration, r.ProjectId, r.Id, r.Files));

        public void Post(TestConfigurationFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.TestConfiguration, r.Id, r.FileIds));

        public void Delete(TestConfigurationFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.TestConfiguration, r.Id, r.FileId));

        /// <summary>
        /// The TestHost handlers start with bulk add and delete and also cover the list, get by id,
        /// both downloads, Post, Put, Patch and single delete.
        /// </summary>
        public ResponseFilesCollection Post(TestHostFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.TestHost, r.ProjectId, r.Id, r.Files));

        public void Post(TestHostFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.TestHost, r.Id, r.FileIds));

        public ResponseFilesCollection Get(TestHostFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.TestHost, r.Id));

        public FileResponse Get(TestHostFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.TestHost, r.Id, r.FileId));

        public object Get(TestHostFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.TestHost, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(TestHostFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.TestHost, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Post(TestHostFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.TestHost, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        /// <summary>
        /// TestHost Put passes false to UpdateFile. Here it precedes its Patch counterpart in the
        /// file, but the Put/Patch flag rule is unchanged.
        /// </summary>
        public FileResponse Put(TestHostFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestHost, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        public FileResponse Patch(TestHostFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestHost, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public void Delete(TestHostFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.TestHost, r.Id, r.FileId));

        /// <summary>
        /// Only the two download handlers in this class use EntityCode.TestRunResult. A test run
        /// result's attachments are read here, never added, changed or deleted.
        /// </summary>
        public object Get(TestRunResultFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.TestRunResult, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// The TestRunResult download by FileId, using the same Inline/View merge and Thumbnail
        /// flag as the other downloads.
        /// </summary>
        public object Get(TestRunResultFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.TestRunResult, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// The TestSchedule handlers cover the full set of operations, with the same arguments as
        /// the Release group.
        /// </summary>
        public ResponseFilesCollection Post(TestScheduleFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.TestSchedule, r.ProjectId, r.Id, r.Files));

        public void Post(TestScheduleFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.TestSchedule, r.Id, r.FileIds));

        public void Delete(TestScheduleFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.TestSchedule, r.Id, r.FileId));

        public object Get(TestScheduleFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.TestSchedule, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(TestScheduleFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.TestSchedule, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(TestScheduleFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.TestSchedule, r.Id, r.FileId));

        public ResponseFilesCollection Get(TestScheduleFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.TestSchedule, r.Id));

        /// <summary>
        /// TestSchedule Patch passes true to UpdateFile, and Put passes false.
        /// </summary>
        public FileResponse Patch(TestScheduleFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestSchedule, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public FileResponse Post(TestScheduleFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.TestSchedule, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        public FileResponse Put(TestScheduleFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestSchedule, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        /// <summary>
        /// The TestSet handlers also cover the full set of operations, with EntityCode.TestSet in
        /// each helper call.
        /// </summary>
        public ResponseFilesCollection Post(TestSetFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.TestSet, r.ProjectId, r.Id, r.Files));

        public void Post(TestSetFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.TestSet, r.Id, r.FileIds));

        public void Delete(TestSetFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.TestSet, r.Id, r.FileId));

        public object Get(TestSetFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.TestSet, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(TestSetFileDownloadRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.TestSet, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public FileResponse Get(TestSetFileGetByIdRequest request) =>
            ExecuteRequest(request, r => GetFile(EntityCode.TestSet, r.Id, r.FileId));

        public ResponseFilesCollection Get(TestSetFileGetRequest request) =>
            ExecuteRequest(request, r => GetFiles(EntityCode.TestSet, r.Id));

        /// <summary>
        /// TestSet Patch. As in every update here, only the record Id and FileId locate the file.
        /// </summary>
        public FileResponse Patch(TestSetFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestSet, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));

        public FileResponse Post(TestSetFilePostRequest request) =>
            ExecuteRequest(request, r => AddFile(EntityCode.TestSet, r.ProjectId, r.Id, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }));

        public FileResponse Put(TestSetFilePutRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestSet, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, false));

        /// <summary>
        /// The TestStep handlers cover bulk add and delete, single delete, both downloads and
        /// Patch. No single add, Put, list or get-by-id handler here uses EntityCode.TestStep.
        /// </summary>
        public ResponseFilesCollection Post(TestStepFileBulkAddRequest request) =>
            ExecuteRequest(request, r => AddFiles(EntityCode.TestStep, r.ProjectId, r.Id, r.Files));

        public void Post(TestStepFileBulkDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFiles(EntityCode.TestStep, r.Id, r.FileIds));

        public void Delete(TestStepFileDeleteRequest request) =>
            ExecuteRequest(request, r => DeleteFile(EntityCode.TestStep, r.Id, r.FileId));

        public object Get(TestStepFileDownloadByFileNameRequest request)
        {
            object result = null;
            ExecuteRequest(request, r => { result = DownloadFileByName(EntityCode.TestStep, r.Id, r.FileName, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        public object Get(TestStepFileDownloadRequest request)
        {
            object result = null;
            // The TestStep download by FileId, with either Inline or View setting the inline
            // argument.
            ExecuteRequest(request, r => { result = DownloadFile(EntityCode.TestStep, r.Id, r.FileId, r.Inline || r.View, r.Thumbnail); });
            return result;
        }

        /// <summary>
        /// The only TestStep update handler in this class passes true to UpdateFile. There is no
        /// TestStep handler that passes false.
        /// </summary>
        public FileResponse Patch(TestStepFilePatchRequest request) =>
            ExecuteRequest(request, r => UpdateFile(EntityCode.TestStep, r.Id, r.FileId, new FileForAdd { TemporaryFileName = r.TemporaryFileName, FileName = r.FileName, Title = r.Title, Comments = r.Comments, FileType = r.FileType }, true));
    }
}
