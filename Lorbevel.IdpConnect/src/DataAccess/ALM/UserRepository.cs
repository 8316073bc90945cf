using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;
using System.Net.Mail;
using System.Runtime.InteropServices;
using AutoMapper;
using ZALNETIA.Core.Contracts.Business;
using ServiceStack.OrmLite;
using Lorbevel.IdpConnect.DataAccess.Validators;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect.DataAccess.ALM
{
    /// <summary>
    /// Implementation of <see cref="IRepository{User}"/> class that is able to connect to ALM database using 
    /// <see cref="SqlServerDialect"/> provider
    /// </summary>
    [ComVisible(false)]
    public class UserRepository : IRepository<User>
    {
        /// <summary>
        /// Built once per repository with the provider stripped; every load and flush opens its own
        /// connection from it and disposes it afterwards.
        /// </summary>
        private readonly OrmLiteConnectionFactory _dbFactory;

        /// <summary>
        /// Keyed by e-mail, ignoring case. Holds the rows read from the database, which Store maps
        /// changes onto.
        /// </summary>
        private Dictionary<string, Person> _innerCache;
        /// <summary>
        /// Same keys as the inner cache, holding the User mapped from each row. GetAll and GetByKey
        /// read only from here.
        /// </summary>
        private Dictionary<string, User> _allUsersCache;

        private readonly List<IValidator<Person>> _validators = new List<IValidator<Person>>();
        /// <summary>
        /// Accumulates over every load and is never cleared, so an address once seen twice stays
        /// excluded from later loads too.
        /// </summary>
        private readonly List<string> _duplicatedEmails = new List<string>();
        
        /// <summary>
        /// Set only through the AllUsersCache setter, so the database is read at most once per
        /// repository instance.
        /// </summary>
        private bool _cached;
        /// <summary>
        /// A HashSet, so storing the same user twice before Flush still writes it once.
        /// </summary>
        private readonly HashSet<Person> _dirtyUsers;
        private readonly string _emailRestrictBy;
        private readonly IMapper _mapper;

        public UserRepository(IEncryptDecryptLibrary encryptDecryptLibrary, string connectionString, string masterPassword, string emailRestrictBy = null)
        {
            _allUsersCache = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
            _innerCache = new Dictionary<string, Person>(StringComparer.OrdinalIgnoreCase);
            _dirtyUsers = new HashSet<Person>();
            connectionString = RemoveProviderFromConnectionString(connectionString);
            _dbFactory = new OrmLiteConnectionFactory(connectionString, SqlServerDialect.Provider);
            InitValidators();

            // Each repository builds its own mapper, so the password given to this constructor is
            // the one its mappings use.
            _mapper = new MapperConfiguration(cfg => cfg.AddProfile(new UserMapping(encryptDecryptLibrary, masterPassword))).CreateMapper();

            _emailRestrictBy = emailRestrictBy;
        }

        /// <summary>
        /// Assigning through this property marks the cache as loaded; assigning the field directly
        /// would not.
        /// </summary>
        private Dictionary<string, User> AllUsersCache
        {
            get { return _allUsersCache; }
            set
            {
                _allUsersCache = value;
                _cached = true;
            }
        }

        /// <summary>
        /// Remove "Provider" from connection string 
        /// (it appears when provider is being acquired from web.config connectionString tag and
        /// causes exception, remove them).
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        private static string RemoveProviderFromConnectionString(string connectionString)
        {
            // Remove does nothing when there is no Provider key.
            var olb = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };
            olb.Remove("Provider");
            return olb.ToString();
        }

        /// <summary>
        /// Removes entries for non-uniq emails from collections
        /// </summary>
        /// <param name="results"></param>
        private void StripKeysForDuplicateEmails(Dictionary<string, Person> results)
        {
            // The list is created with the field and never set to null, so this check always
            // passes.
            if (_duplicatedEmails != null)
            {
                foreach (var dupEmail in _duplicatedEmails)
                {
                    results.Remove(dupEmail);
                }
            }
        }

        private void InitValidators()
        {
            _validators.Add(new EmailValidator(true));
        }

        /// <summary>
        /// Runs every validator, so every failure is traced. Only a critical failure drops the
        /// person; others are only logged.
        /// </summary>
        private bool Validate(Person person)
        {
            bool result = true;
            foreach (var validator in _validators)
            {
                if (!validator.Validate(person))
                {
                    if (validator.Critical)
                    {
                        Trace.TraceError(string.Format("{0} (UserID: {1}, Email: {2}) User isn't returned by GetAll method. ",
                            validator.Comment, person.UserId, person.Email));
                        result = false;
                    }
                    else
                    {
                        Trace.TraceInformation(string.Format("{0} (UserID: {1}, Email: {2})",
                            validator.Comment, person.UserId, person.Email));
                    }
                }
            }
            return result;
        }
        
        private void LoadFromDb()
        {
            Trace.WriteLine("Retrieval from DB started");
            using (IDbConnection db = _dbFactory.OpenDbConnection())
            {
                string query = @"SELECT p.* FROM Persons p
                                where exists(select * from PersonPrivs pp 
                                             where pp.[ProjId] in (select T.[ProjId]
                                                                   from  (select p.[ProjId], d.UserId
                                                                           from   PersonDepts d
                                                                           join   Projects p on p.[DeptId] = d.[DeptId] 
                                                                           group  by p.[ProjId], d.UserId ) T
                                                                   where T.[UserId] = p.[UserId] )
                                      and pp.EntityCode='Projects'
                                      and pp.CanRead  = 'Y' 
                                      and pp.UserId = p.UserId)";

                // Adds one more condition on the outer Persons row. The address goes in as a
                // parameter and is never spliced into the SQL.
                if (!string.IsNullOrEmpty(_emailRestrictBy))
                {
                    query += " and email=@email";
                }

                var st = Stopwatch.StartNew();
                List<Person> persons = new List<Person>();
                // must wrap in block because of db parameter 'email' - to be able to set CommandTimeout
                db.Exec(dbCmd=>
                    {
                        // command timeout needs to be extended because users are filtered via subqueries
                        dbCmd.CommandTimeout = 3600; // 1 hour
                        dbCmd.CommandText = query;
                        if (!string.IsNullOrEmpty(_emailRestrictBy))
                        {
                            var emailParam = dbCmd.CreateParameter();
                            emailParam.ParameterName = "@email";
                            emailParam.Value = _emailRestrictBy;
                            dbCmd.Parameters.Add(emailParam);
                        }
                        using (IDataReader r = dbCmd.ExecuteReader())
                        {
                            persons = r.ConvertToList<Person>();
                        }
                    });

                // Ignores case, so "A@x" and "a@x" count as a duplicate.
                var results = new Dictionary<string, Person>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in persons)
                {
                    if (Validate(p))
                    {
                        // some users are thrown away because of rotten data in db
                        if (!results.ContainsKey(p.Email))
                        {
                            results.Add(p.Email, p);
                        }
                        else
                        {
                            Trace.TraceError(string.Format("Duplicate email found in database! {0}", p.Email));
                            _duplicatedEmails.Add(p.Email);
                        }
                    }
                }
                // in case there are duplicates
                StripKeysForDuplicateEmails(results);

                st.Stop(); 
                // Rejected counts invalid and duplicate rows together. Two copies of one address
                // add 2 to it.
                Trace.WriteLine(string.Format("Retrieved {0} records from DB in {2} (rejected {1} records).", results.Count, persons.Count - results.Count, st.Elapsed));

                // Must be set before the User map is built so both caches hold the same keys.
                _innerCache = results;
                // create instance of User for every Person
                AllUsersCache = new Dictionary<string, User>(_mapper.Map<Dictionary<string, User>>(results), StringComparer.OrdinalIgnoreCase);
            }
        }

        protected void OnProgressEvent(ProgressEventArgs e)
        {
            if (ProgressEvent != null)
            {
                ProgressEvent(this, e);
            }
        }

        public event EventHandler<ProgressEventArgs> ProgressEvent;

        /// <summary>
        /// Get all users from ALM (cached in memory).
        /// </summary>
        /// <remarks>
        /// First call to GetAll() will take much more time because a DB data retrieval is fired.
        /// Subsequent call will return <code>List</code> of <code>User</code> objects
        /// stored in memory.
        /// </remarks>
        /// <returns><see cref="IList<User>"/> object created from data obtained from ALM</returns>
        public IList<User> GetAll()
        {
            if (!_cached)
            {
                LoadFromDb();
            }
            Trace.WriteLine("Retrieving data from DB cache");

            return AllUsersCache.Values.ToList();
        }

        public User GetByKey(string email)
        {
            if (!_cached)
            {
                LoadFromDb();
            }

            User user;
            // Returns null for an unknown address. A null email throws, because Dictionary rejects
            // null keys.
            _allUsersCache.TryGetValue(email, out user);
            return user;
        }

        /// <summary>
        /// Gets <see cref="User"/> object from repository by email key
        /// </summary>
        /// <param name="user">Only email is used as a key</param>
        /// <returns></returns>
        public User GetBy(User user)
        {
            return GetByKey(user.Email);
        }

        /// <summary>
        /// Stores User back to DB;
        /// 
        /// Flush() method must be called to take the user (modified from other app) and store back to ALM.
        /// </summary>
        /// <param name="dstUser"></param>
        public void Store(User dstUser)
        {
            if (dstUser == null) throw new ArgumentNullException("dstUser");
            Person sourcePerson;
            // A null Email throws here for the same reason.
            _innerCache.TryGetValue(dstUser.Email, out sourcePerson);
            if(sourcePerson == null)
            {
                throw new InvalidOperationException("Couldn't create new users in ALM");
            }

            // only users without global id are mapped onto the cached row
            bool isSelfMapping = String.IsNullOrEmpty(sourcePerson.GlobalID);
            // Users whose row already has a global id are silently left alone and never queued.
            if (isSelfMapping)
            {
                // Maps into the cached row itself, so the inner cache and the dirty set point to
                // the same object.
                Person targetPerson = _mapper.Map<User, Person>(dstUser, sourcePerson);
                _innerCache[dstUser.Email] = targetPerson;
                _allUsersCache[dstUser.Email] = dstUser;
                _dirtyUsers.Add(targetPerson);

                Trace.TraceInformation(string.Format("{0} - Marked user {1} for update in database.", DateTime.Now, dstUser.Email));
            }
        }

        /// <summary>
        /// Flushes all changed <code>User</code> objects stored in <code>Repository.</code> to ALM
        /// </summary>
        public bool Flush()
        {
            var st = Stopwatch.StartNew();
            Trace.WriteLine(string.Format("Marked {0} users for update in database.", _dirtyUsers.Count));
            int updatedCounter = 0, updatedRows = 0;
            bool batchFailed = false;
            // 50 merges at once are ok, 100 merges at once fail on overall sql synthax errors, 75 oveflows the page file
            const int BATCH_COUNT = 25;

            using (IDbConnection db = _dbFactory.OpenDbConnection())
            {
                var enumerator = _dirtyUsers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var toUpdate = new List<Person> { enumerator.Current };
                    // get next n users for update
                    for (int i = 1; i < BATCH_COUNT; i++)
                    {
                        if (enumerator.MoveNext()) // get next
                        {
                            toUpdate.Add(enumerator.Current);
                        }
                    }
                    string userEmails = string.Join(", ", toUpdate.Select(a => a.Email));
                    var updates = BatchStatements(toUpdate);
                    
                    try
                    {
                        Trace.TraceInformation(string.Format("{0} - Flushing {1} to ALM", DateTime.Now, userEmails));
                        db.Exec(dbCmd =>
                        {
                            dbCmd.CommandText = string.Join(";", updates);
                            dbCmd.CommandType = CommandType.Text;
                            // will randomly fail when more bulk operation are running - handled in SyncProcedure
                            dbCmd.ExecuteNonQuery();
                        });
                        // Counts the users in the batch, not the rows the database reports as
                        // affected.
                        updatedRows += toUpdate.Count;
                        Trace.TraceInformation(string.Format("{0} - Updated successfully ({1})", DateTime.Now, userEmails));
                    }
                    catch (Exception ex)
                    {
                        // A failed batch is logged and skipped. Flush then returns false, and the
                        // batch stays in the dirty set.
                        Trace.TraceError(string.Format("Error while updating {1} in DB ({0})", ex.Message, userEmails));
                        batchFailed = true;
                    }
                    updatedCounter += toUpdate.Count;

                    // Fires only when the running total hits a multiple of 50, which happens every
                    // two full batches. A short final batch usually skips it.
                    if (updatedCounter % 50 == 0)
                    {
                        // refresh on progress bar
                        int real = updatedCounter;
                        OnProgressEvent(new ProgressEventArgs(real, _dirtyUsers.Count, true));
                    }
                }
            }
            // Always reports completion, even when batches failed.
            OnProgressEvent(new ProgressEventArgs(_dirtyUsers.Count, _dirtyUsers.Count, true));

            st.Stop();
            Trace.WriteLine(string.Format("Updated successfully {0} users in database in {1}.", updatedRows, st.Elapsed));
            return !batchFailed;
        }

        private static IEnumerable<string> BatchStatements(IEnumerable<Person> toUpdate)
        {
            // Uses the global dialect provider, not the factory's own, to build each statement.
            return toUpdate.Select( pers => OrmLiteConfig.DialectProvider.ToUpdateRowStatement(pers) );
        }

        public override string ToString()
        {
            return "ALM.UserRepository";
        }
    }

    class EmailValidator : IValidator<Person>
    {
        public EmailValidator(bool isCritical = false)
        {
            Critical = isCritical;
        }

        public string Comment
        {
            get { return "Email is invalid"; }
        }

        public bool Critical { get; private set; }

        public bool Validate(Person entity)
        {
            try
            {
                // Only the parse result matters. A null or empty Email makes MailAddress throw
                // an ArgumentException, which is treated as invalid.
                var m = new MailAddress(entity.Email);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
