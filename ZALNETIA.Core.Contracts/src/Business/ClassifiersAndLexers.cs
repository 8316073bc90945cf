using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business.Storage;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.IO;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Core.Contracts.Business
{
    /// <summary>
    /// Lexical structure of the language.
    /// Lexeme must be processed by LL(1) grammar (all lexems on the first level in the begin).
    /// </summary>
    public enum LexemType
    {
        /// <summary>
        /// The order of these members sets their numeric values. Inserting a member in the middle
        /// shifts every value after it, which breaks any place that stores or compares the numbers.
        /// The summary says the parser relies on first-level lexems coming first.
        /// </summary>
        Equals,
        NotEquals,
        Greater,
        Lower,
        GreaterEquals,
        LowerEquals,
        Like,
        NotLike,
        In,
        NotIn,
        Is,
        IsNot,
        And,
        Or,
        Not,
        True,
        False,
        LeftBracket,
        RightBracket,
        StartArray,
        EndArray,
        Comma,
        /// <summary>
        /// Kept beside Is and IsNot, with the keywords and operators, ahead of the value kinds
        /// Identifier through InternationalDate.
        /// </summary>
        Empty,
        Identifier,
        Number,
        String,
        Date,
        DateWithTime,
        InternationalDate,

        /// <summary>
        /// Names used by the expression parser. Each one is an alias with the same value as the
        /// member above that it stands for, so no stored or compared number changes.
        /// </summary>
        Equal = Equals,
        NotEqual = NotEquals,
        GreaterThan = Greater,
        LessThan = Lower,
        GreaterThanOrEqual = GreaterEquals,
        LessThanOrEqual = LowerEquals,
        Contains = Like,
        NotContains = NotLike,
        OpenParenthesis = LeftBracket,
        CloseParenthesis = RightBracket,
        ArrayOpen = StartArray,
        ArrayClose = EndArray,
        ArrayComma = Comma,
        FieldName = Identifier,
        Decimal = Number,
        TypedText = String,
        DateTime = DateWithTime,

        /// <summary>
        /// A quoted date literal in a free form, which the parser reads with the current culture.
        /// Added last so the values above keep their numbers.
        /// </summary>
        Value = InternationalDate + 1
    }



    /// <summary>
    /// Offset and Length locate a lexem in the text being lexed. StartLocation and EndLocation are
    /// positions in the query language text.
    /// </summary>
    public class LocationEntity
    {
        /// <summary> Location in text </summary>
        public int Offset;

        /// <summary> /// Length </summary>
        public int Length;

        /// <summary> STart location in Query.LanguageText </summary>
        public int StartLocation;

        /// <summary> End location in Query.LanguageText </summary>
        public int EndLocation;
    }


    /// <summary>
    /// A single token: its kind and the raw text it came from, with the position inherited from
    /// LocationEntity.
    /// </summary>
    public class Lexem : LocationEntity
    {
        public LexemType Type;

        /// <summary> Lexem value as text </summary>
        public string Value;
    }

    /// <summary>
    /// Converter of DateTime "token" to the real datetime.
    /// </summary>
    public interface IDateTokenConverter
    {
        /// <summary>
        /// Converts the specified token for DateTime.
        /// </summary>
        /// <param name="today">Today date.</param>
        /// <param name="token">The token.</param>
        /// <param name="noError">if set to <c>true</c> throw out and return input date.</param>
        /// <param name="caption">The caption.</param>
        /// <returns>DateTime file</returns>
        DateTime Convert(DateTime today, string token, bool noError = false, string caption = "");
    }

    /// <summary>
    /// Builds SQL strings for dropdown sources. The customSql and lookup names go straight into the
    /// returned SQL, so their contents end up in the query.
    /// </summary>
    public interface IDropdownSqlHelper
    {
        string GetDropDownSql(CustomField entity, int projId, string customSql);
        string GetLookupDropdownSql(string entityCode, string lookupName);

        /// <summary>
        /// Gets and creates dropdown sql query from base grid.
        /// </summary>
        /// <param name="baseGridId">The base grid id from Folder or List.</param>
        /// <returns>SQL for dropdowns</returns>
        string CreateDropDownSqlForBaseGrid(int? baseGridId);

        /// <summary>
        /// Resolves the base grid metadata for a screen and field within a project and department.
        /// </summary>
        Metadata GetBaseGrid(string targetScreen, string targetField, int projectId, int deptId);
    }

    /// <summary>
    /// Encrypt and Decrypt must be called with the same algorithm name and master password, or the
    /// text will not round-trip.
    /// </summary>
    public interface IEncryptDecryptLibrary
    {
        string Encrypt(string algorithmName, string text, string masterPassword);
        string Decrypt(string algorithmName, string text, string masterPassword);
    }
    /// <summary>
    /// A single-algorithm variant whose key is held by the implementation. Decrypt(Encrypt(x)) is
    /// expected to return x.
    /// </summary>
    public interface IEncryptStrategy
    {
        string Decrypt(string input);
        string Encrypt(string input);
    }

    /// <summary>
    /// Crate expressions from string input.
    /// </summary>
    public interface IExpressionParser
    {
        /// <summary>
        /// Parse the specified expression and build <see cref="Expression"/> instance.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="expression">The expression.</param>
        /// <returns>Expression file</returns>
        Expression<Func<TEntity, bool>> Parse<TEntity>(string expression) where TEntity : class;
    }

    /// <summary>
    /// Source of the global password. Where it is stored is left to the implementation.
    /// </summary>
    public interface IGlobalPasswordProvider
    {
        string GetGlobalPassword();
    }

    public interface IPasswordGenerator
    {
        string GeneratePassword();
    }

    /// <summary>
    /// Creates application users from LDAP or SSO identities, and attaches them to a department and
    /// a security group.
    /// </summary>
    public interface IAddNewUserHelper
    {
        /// <summary>
        /// The LDAP path needs the department, project, time zone and security group passed in. The
        /// SSO overload takes only the person.
        /// </summary>
        Person AddNewUserToQAC(int deptId, int projId, string timeZone, int securityGroupId, LDAPPerson ldapPerson);
        Person AddNewUserToQAC(SsoPerson ssoPerson);
        void AssignDept(int userId, int deptId);
        void AssignSecurityGroup(int userId, int securityGroupId, int projectId, int deptId);
    }

    public interface IBase64ImageHelper
    {
        /// <summary>
        /// Replaces the base64 image string with the link to the attachment.
        /// </summary>
        /// <param name="deptId">The department identifier.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="fieldValue">The field value.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldCaption">The field caption.</param>
        /// <param name="entityId">The entity identifier.</param>
        /// <param name="entityCode">The entity code.</param>
        /// <returns>Field value</returns>
        string ReplaceBase64Images(int deptId, int projectId, int userId, string fieldValue,
            string fieldName, string fieldCaption, int entityId, EntityCode entityCode,
            int listManagerId = 0, string listTypeCode = null);
    }

    /// <summary>
    /// A one-way hash of the input string.
    /// </summary>
    public interface IHashStrategy
    {
        string Hash(string input);
    }

    /// <summary>
    /// Converts text with HTML markup to plain text.
    /// </summary>
    public interface IHtmlToPlainTextConverter
    {
        string HtmlToPlainText(string inputText);
    }

    /// <summary>
    /// Returns a new salt string on each call.
    /// </summary>
    public interface ISaltGenerator
    {
        string GenerateSalt();
    }

    /// <summary>
    /// Picks a file storage backend per attachment and routes file operations to it.
    /// </summary>
    public interface IStorageHelper
    {
        IFileStorage GetDefaultFileStorage();
        IFileStorage GetFileStorage(string storageType, string settings);
        IFileStorage GetStorage(FileAttachment attachment);
        IFileStorageInfo GetStorageInfo(IFileStorage storage, FileAttachment attachment);

        /// <summary>
        /// Tells whether two attachment records point to different storages, so the content has to
        /// be moved.
        /// </summary>
        bool IsStorageChangeNeeded(FileAttachment attachment1, FileAttachment attachment2);

        Stream GetFileFromStorage(FileAttachment attachment);
        void AddFileToStorage(FileAttachment attachment, Stream stream);
        void RemoveFileFromStorage(FileAttachment attachment);
        void UpdateFileInStorage(FileAttachment attachment, Stream stream);
        /// <summary>
        /// The optional revision becomes part of the generated name, so each revision gets its own
        /// stored file.
        /// </summary>
        string GenerateZippedName(string filename, int fkId, string entityCode, string revision = null);
    }

    /// <summary>
    /// Service provide conversion of unicode <see cref="string"/> to our special format (e.g. "Client Log - <?ch 11110010111110?> [Text appeared after test runs]")
    /// with <see href="http://en.wikipedia.org/wiki/Word_wrap#Unicode_soft_hyphen">custom hyphens</see> .NET library aren't support. 
    /// If you have problem with some ready to use method (like support formatting, escape symbol and so on) you can create new one or override limited
    /// </summary>
    public interface IUnicodeConverter
    {
        /// <summary>
        /// Encode all suitable fields of entity using custom fields hyphens. For example "Go" -> "00110011 00011111" 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity">Entity</param>
        void Encode<T>(T entity);

        /// <summary>
        /// Revert encoding. Decode all suitable fields of entity using custom fields hyphens. For example "00110011 00011111"  -> "Go" 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity">Entity</param>
        void Decode<T>(T entity);

        ///<see cref="Encode{T}(T)"/>
        string Encode(string value);

        ///<see cref="Decode{T}(T)"/>
        string Decode(string value);

    }

    /// <summary>
    /// zipLevel defaults to 4 in every zip method. Password is optional throughout.
    /// </summary>
    public interface IZipProvider
    {
        /// <summary>
        /// Decompresses the data stream in the specified path.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        /// <param name="destination">The destination folder.</param>
        void UnzipToDirectory(Stream stream, string destination);

        /// <summary>
        /// Decompresses the data stream to the string.
        /// </summary>
        /// <param name="fileNameZipped">Path to zipped file.</param>
        /// <param name="fileName">Zipped file name.</param>
        /// <param name="password">Password. Can be null.</param>
        /// <returns>The stream with unzipped data.</returns>
        Stream UnzipFile(string fileNameZipped, string fileName, string password = null);

        /// <summary>
        /// Decompresses the data stream to the string.
        /// </summary>
        /// <param name="fileNameZipped">Path to zipped file.</param>
        /// <param name="fileName">Zipped file name.</param>
        /// <param name="password">Password. Can be null.</param>
        /// <returns>The size of file on unzip.</returns>
        long GetFileSize(string fileNameZipped, string fileName, string password = null);

        /// <summary>
        /// Does action on unzipped file.
        /// </summary>
        /// <param name="fileNameZipped">Path to zipped file.</param>
        /// <param name="fileName">Zipped file name.</param>
        /// <param name="action">The action on unzipped file.</param>
        /// <param name="password">Password. Can be null.</param>
        void UnzipFileAndDoAction(string fileNameZipped, string fileName, Action<Stream> action, string password = null);

        /// <summary>
        /// Add the file to the .zip
        /// </summary>
        /// <param name="fullFileName">Full file name.</param>
        /// <param name="fullZippedFileName">Full zipped file name.</param>
        /// <param name="password">Password. Can be null.</param>
        /// <param name="zipLevel">Compression level.</param>
        void ZipFile(string fullFileName, string fullZippedFileName, string password = null, int zipLevel = 4);

        /// <summary>
        /// Add the file to the .zip
        /// </summary>
        /// <param name="fileStream">File input stream.</param>
        /// <param name="strFileName">File name.</param>
        /// <param name="fullZippedFileName">Full zipped file name.</param>
        /// <param name="password">Password. Can be null.</param>
        /// <param name="zipLevel">Compression level.</param>
        void ZipFile(Stream fileStream, string strFileName, string fullZippedFileName, string password = null,
            int zipLevel = 4);


        /// <summary>
        /// Gets the names of the files in the archive.
        /// </summary>
        /// <param name="fileNameZipped">Path to zipped file.</param>
        /// <param name="password">Password. Can be null.</param>
        /// <returns>Names of all files in the archive.</returns>
        string[] Files(string fileNameZipped, string password = null);

        /// <summary>
        /// Add the files to the .zip
        /// </summary>
        /// <param name="fullFileName">The collection of file abs paths.</param>
        /// <param name="fullZippedFileName">Zip file abs path.</param>
        /// <param name="password">Password. Can be null.</param>
        /// <param name="zipLevel">Compression level.</param>
        void ZipFiles(IEnumerable<string> fullFileName, string fullZippedFileName, string password = null,
            int zipLevel = 4);
    }

    /// <summary>
    /// The app code together with the key selects a config value.
    /// </summary>
    public interface IConfigProvider
    {
        /// <summary>
        /// Company name read from config.
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Number of configured app codes.
        /// </summary>
        int AppCodesCount { get; }

        /// <summary>
        /// Get value from config by app code and key
        /// </summary>
        string GetValue(string appCode, string key);

        /// <summary>
        /// Get value from config by app code and key.
        /// If the value is empty - return false.
        /// </summary>
        /// <returns> status of callback - value not empty </returns>
        bool TryGetValue(string appCode, string key, out string value);

        /// <summary>
        /// Set value from config by app code and key
        /// </summary>
        void SetValue(string appCode, string key, string value);
    }

    /// <summary>
    /// LDAP login settings. The lookup credentials are used for the bind before searching for the
    /// user.
    /// </summary>
    public interface ILDAPSettingsProvider
    {

        string LDAPConnectionUrl { get; }

        string UserBase { get; }

        string LookupUserName { get; }

        string LookupPassword { get; }

        /// <summary>
        /// Template for the redirect URL used after an LDAP login.
        /// </summary>
        string RedirectUrlTemplate { get; }

        /// <summary>
        /// Department, project, time zone and security group that new LDAP users get when
        /// ShouldCreateNewUser is true.
        /// </summary>
        int DeptId { get; }

        string UserTimeZone { get; }

        int ProjectId { get; }

        string SecurityGroup { get; }

        string LDAPSecurityGroup { get;}

        string ClientLogo { get; }
        /// <summary>
        /// When false, LDAP users without an existing account are not created automatically.
        /// </summary>
        bool ShouldCreateNewUser { get; }
    }

   
    /// <summary>
    /// Single sign-on settings: where to redirect and which department to use.
    /// </summary>
    public interface ISSOSettingsProvider
    {

        string RedirectUrlTemplate { get; }
        int UseDeptId { get; }
    }

    /// <summary>
    /// Master password used by IEncryptDecryptLibrary callers.
    /// </summary>
    public interface IMasterPasswordProvider
    {
        string GetMasterPassword();
    }

    /// <summary>
    /// Interface for Lexer
    /// </summary>
    public interface ILexer
    {
        /// <summary>
        /// Processes the specified expression.
        /// </summary>
        /// <param name="expr">The expression.</param>
        /// <returns>Lexems from expr file</returns>
        IEnumerable<Lexem> Process(string expr);
    }

    /// <summary>
    /// Queues a batch of changed items, and the action receives that batch when the queue processes
    /// it.
    /// </summary>
    public interface IItemChangedSendQueueRunner
    {
        void Enqueue(zenteRix.Models.ItemChangedRequest[] changedItems,
            Action<zenteRix.Models.ItemChangedRequest[]> action);
    }

    /// <summary>
    /// Sends change notifications per entity. There are overloads for int and Guid ids and for
    /// string and Guid tokens.
    /// </summary>
    public interface INotificationSender
    {
        /// <summary>
        /// Older form with no event type, sender token or action id. Marked obsolete.
        /// </summary>
        [Obsolete("Please use SendNotification with eventType, senderToken and actionId parameters")]
        void SendNotification(
            int projectId,
            string entityCode,
            int entityId);

        /// <summary>
        /// With isSequential set, the notification is flagged for ordered handling. The default is
        /// false.
        /// </summary>
        void SendNotification(
            int projectId,
            string entityCode,
            int entityId,
            string eventType,
            string senderToken,
            string actionId,
            bool isSequential = false);

        void SendNotification(
            int projectId,
            string entityCode,
            Guid entityId,
            string eventType,
            string senderToken,
            string actionId,
            bool isSequential = false);

        void SendNotification(
            int projectId,
            string entityCode,
            int entityId,
            string eventType,
            Guid senderToken,
            Guid actionId,
            bool isSequential = false);

        void SendNotification(
            int projectId,
            string entityCode,
            Guid entityId,
            string eventType,
            Guid senderToken,
            Guid actionId,
            bool isSequential = false);

        /// <summary>
        /// Sends the same event to each project in projectIds.
        /// </summary>
        void SendNotificationForProjects(
            IEnumerable<int> projectIds,
            string entityCode,
            int entityId,
            string eventType,
            Guid senderToken,
            Guid actionId,
            bool isSequential = false);

        void SendNotificationForProjects(
            IEnumerable<int> projectIds,
            string entityCode,
            Guid entityId,
            string eventType,
            Guid senderToken,
            Guid actionId,
            bool isSequential = false);

        /// <summary>
        /// Flushes notifications held in the queue.
        /// </summary>
        void SendQueuedNotifications();
    }

    /// <summary>
    /// Per-request values attached to outgoing notifications.
    /// </summary>
    public interface INotificationSendContext
    {
        Guid SenderToken { get; set; }
        int ProjectId { get; set; }
        bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// CheckAccess methods throw when access is denied, as documented for the EntityCode overload.
    /// HasAccess methods return a bool instead.
    /// </summary>
    public interface ISecurityProvider
    {
        // Types check

        /// <summary>
        /// Checks the access the operation for <see cref="TEntity"/> type.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="operation">The operation.</param>
        void CheckAccess<TEntity>(AccessType operation) where TEntity : class, IEntity;

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="operation">The operation.</param>
        /// <param name="specialOperation">The special operation.</param>
        void CheckAccess<TEntity>(AccessType operation, AccessType specialOperation) where TEntity : class, IEntity;

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="entityCode">The entity code.</param>
        /// <exception cref="System.UnauthorizedAccessException"></exception>
        void CheckAccess(AccessType operation, EntityCode entityCode);

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="roles">The roles.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="entityCode">The entity code.</param>
        void CheckAccess(string[] roles, AccessType operation, EntityCode entityCode);

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="entityCode">The entity code.</param>
        /// <param name="specialOperation">The special operation.</param>
        void CheckAccess(AccessType operation, EntityCode entityCode, AccessType specialOperation);

        /// <summary>
        /// Checks the access.
        /// </summary>
        /// <param name="roles">The roles.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="entityCode">The entity code.</param>
        /// <param name="specialOperation">The special operation.</param>
        void CheckAccess(string[] roles, AccessType operation, EntityCode entityCode, AccessType specialOperation);

        // Entities check

        void CheckAccess<TEntity>(AccessType operation, TEntity entity) where TEntity : class, IEntity;

        /// <summary>
        /// Non-throwing versions of the CheckAccess methods.
        /// </summary>
        bool HasAccess<TEntity>(AccessType operation) where TEntity : class, IEntity;
        bool HasAccess(EntityCode entityCode, AccessType operation);
        bool HasAccess(EntityCode entityCode, AccessType operation, AccessType specialOperation);
        /// <summary>
        /// The parameter named entityId is the entity instance itself.
        /// </summary>
        bool HasAccess<TEntity>(AccessType operation, TEntity entityId) where TEntity : class, IEntity;
        bool HasAccess<TEntity>(AccessType operation, AccessType specialOperation) where TEntity : class, IEntity;

        /// <summary>
        /// Gets the private filter part of linq query for <see cref="TEntity"/>.
        /// Return <c>null</c> if no filter is must.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <returns>Expression controlling access or <c>null</c>.</returns>
        Expression<Func<TEntity, bool>> GetPrivateFilter<TEntity>() where TEntity : class, IEntity;

        /// <summary>
        /// Access checks for lists, keyed by list type code instead of EntityCode.
        /// </summary>
        bool HasAccessForLists(string listTypeCode, AccessType operation);

        void CheckAccessForLists(string listTypeCode, AccessType operation);
    }

    /// <summary>
    /// Creates a signature for given content with private RSA key.
    /// </summary>
    public interface ISigningLibrary
    {

        /// <summary>
        /// Creates a signature for given content with default RSA private key.
        /// </summary>
        /// <param name="message">Content to sign.</param>
        /// <returns>Signature</returns>
        string Sign(string message);

        /// <summary>
        /// Verifies the signature for specified content and RSA public key.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="sign">The signature.</param>
        /// <returns>True if signature is valid.</returns>
        bool VerifySign(string message, string sign);

        /// <summary>
        /// Generates the keys.
        /// </summary>
        /// <returns>XML RSA key with both public and private values.</returns>
        string GenerateKeys();

        /// <summary>
        /// Gets the public key from XMLRSA key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>XML RSA key with only public values.</returns>
        string GetPublicKey(string key);

        /// <summary>
        /// Creates a signature for given content with specified RSA private key.
        /// </summary>
        /// <param name="key">RSA private key.</param>
        /// <param name="message">Content to sign.</param>
        /// <returns>Signature</returns>
        string Sign(string key, string message);

        /// <summary>
        /// Verifies the signature for specified content and RSA public key.
        /// </summary>
        /// <param name="key">The public key.</param>
        /// <param name="message">The message.</param>
        /// <param name="sign">The signature.</param>
        /// <returns>
        ///   <c>true</c> if signature is valid, <c>false</c> otherwise.
        /// </returns>
        bool VerifySign(string key, string message, string sign);
    }
}
