/*
 * Presents IDP user accounts as domain User objects through the repository interface, with a
 * case-insensitive, email-keyed cache in front of the AlmIdpClient calls. GetAll fills the cache
 * once, either with the single user named by the email restriction or with every user read page by
 * page. GetByKey reads the cache and falls back to a single IDP lookup whose result it adds to the
 * cache. Store only records pending work: it maps the user to an IdpUser, queues it for create or
 * update depending on whether a lookup finds it, and updates the cache at once. Flush then sends
 * the queued creates before the queued updates, raises ProgressEvent every tenth item and empties
 * both queues.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using AutoMapper;
using ServiceStack.RestAccessControl.OpenIdConnect;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect.DataAccess.IDP
{
    [ComVisible(false)]
    public class UserRepository : IRepository<User>
    {
        private readonly AlmIdpClient _client;
        private readonly string _accessToken;
        /// <summary>
        /// IdpUser objects queued by Store and sent by Flush; Flush clears both sets after trying
        /// every entry, whether or not each call succeeded.
        /// </summary>
        private readonly HashSet<IdpUser> _dirtyUsersToCreate;
        private readonly HashSet<IdpUser> _dirtyUsersToUpdate;
        /// <summary>
        /// True once GetAll has finished a load without a WebException; it is set only through the
        /// AllUsersCache setter and cleared again after a failed load.
        /// </summary>
        private bool _cached;
        /// <summary>
        /// When non-empty, GetAll loads only the user found by this id or email instead of every
        /// user.
        /// </summary>
        private readonly string _emailRestrictBy;
        private readonly IMapper _mapper;
        /// <summary>
        /// Keyed by email with OrdinalIgnoreCase, so keys that differ only in letter case reach the
        /// same entry; GetAll, GetByKey, Store and Flush all read or write it.
        /// </summary>
        private Dictionary<string, User> _allUsersCache;

        public event EventHandler<ProgressEventArgs> ProgressEvent;

        private Dictionary<string, User> AllUsersCache
        {
            get { return _allUsersCache; }
            // Assigning marks the cache as loaded, and later GetAll calls then return it without
            // contacting the IDP.
            set { _allUsersCache = value; _cached = true; }
        }

        public UserRepository(AlmIdpClient client, string accessToken, string emailRestrictBy = null)
        {
            _client = client;
            _accessToken = accessToken;
            _dirtyUsersToCreate = new HashSet<IdpUser>();
            _dirtyUsersToUpdate = new HashSet<IdpUser>();
            _allUsersCache = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
            _emailRestrictBy = emailRestrictBy;

            // This repository's own mapper; no AutoMapper configuration is shared with other
            // users of Mapper.
            _mapper = new MapperConfiguration(cfg =>
                cfg.AddProfile<UserMapping>()).CreateMapper();
        }


        public IList<User> GetAll()
        {
            // Only a call that has not yet loaded successfully goes to the IDP; later calls copy
            // the cached values, which by then also include users added by GetByAny, Store and
            // Flush.
            if (!_cached)
            {
                var users = new List<IdpUser>();

                var pageSize = 2000;
                var pageOffset = 0;

                var stopwatch = Stopwatch.StartNew();
                Trace.WriteLine("Retrieval from IDP started");
                var loadFailed = false;

                try
                {
                    ErrorAnswer error;
                    if (!string.IsNullOrEmpty(_emailRestrictBy))
                    {
                        // load single user
                        IdpUser user;
                        _client.TryGetUserByIdOrEmail(_emailRestrictBy, _accessToken, out user, out error);
                        if (user != null)
                            users.Add(user);
                    }
                    else
                    {
                        // load all
                        List<IdpUser> temp;

                        // Requests pages of 2000 until one comes back short: with 4500 users the
                        // pages hold 2000, 2000 and 500 and the loop stops after the third; with
                        // exactly 4000 users a third, empty page is requested before it stops.
                        do
                        {
                            //throws on timeout
                            _client.TryGetAllUsers(new Paging(pageOffset, pageSize), _accessToken, out temp, out error);
                            users.AddRange(temp);
                            pageOffset += pageSize;
                        } while (temp.Count >= pageSize);
                    }
                }
                catch (System.Net.WebException)
                {
                    // Users read before the failure are still cached, but the cache is not marked
                    // loaded, so a later call retries.
                    loadFailed = true;
                    Trace.TraceError($"Error while loading from IDP");
                }

                // Builds a new dictionary from the users just read, and assigning it replaces the
                // whole cache, so entries put there earlier by GetByKey or Store are dropped.
                var allUsersRaw = users.ToDictionary(idpUser => idpUser.email,
                    idpUser => _mapper.Map<User>(idpUser), StringComparer.OrdinalIgnoreCase);

                AllUsersCache = allUsersRaw;
                if (loadFailed)
                    _cached = false;

                stopwatch.Stop();
                Trace.WriteLine($@"Retrieved {allUsersRaw.Count} records from IDP in {stopwatch.Elapsed}.");
            }
            else
            {
                Trace.WriteLine($@"Retrieving data from IDP cache");
            }
            return AllUsersCache.Values.ToList();
        }

        public User GetByKey(string email)
        {
            // Null, empty or whitespace-only keys are rejected before any cache or IDP access.
            if (string.IsNullOrWhiteSpace(email))
                throw new ArgumentException(@"Invalid e-mail address was supplied.", "email");

            User result;
            if (_allUsersCache.TryGetValue(email, out result))
                return result;

            // On a cache miss the IDP is asked directly; the result is null when the IDP has no
            // such user or the call throws.
            return GetByAny(email);
        }

        public User GetBy(User user)
        {
            // Looks up by email only; the other fields of the passed user play no part.
            return GetByKey(user.Email);
        }

        private User GetByAny(string userId)
        {
            if (userId == null) throw new ArgumentNullException("userId");

            try
            {
                IdpUser user;
                ErrorAnswer error;
                if (_client.TryGetUserByIdOrEmail(userId, _accessToken, out user, out error))
                {
                    var domainUser = _mapper.Map<User>(user);
                    // Caches the fetched user under the email the IDP returned, so the next
                    // GetByKey for it is answered locally.
                    _allUsersCache.Add(user.email, domainUser);
                    return domainUser;
                }
                return null;
            }
            catch (Exception)
            {
                // Any exception from the lookup is traced and turned into a null result, which
                // Store then treats as a user to create.
                Trace.TraceError($"Error while getting user {userId} from IDP");
            }
            return null;
        }

        [SuppressMessage("ReSharper", "UnusedVariable")]
        public void Store(User dstUser)
        {
            if (dstUser == null)
                throw new ArgumentNullException(@"dstUser");

            IdpUser idpUser = _mapper.Map<IdpUser>(dstUser);

            // The password is put on the IdpUser only when the user has no UserId, that is, when
            // the user is not yet known to the IDP.
            if (dstUser.UserId == null)
                idpUser.SetPassword(dstUser.Password);

            // May call the IDP when the email is not cached; a non-null result means the user is
            // queued for update rather than for create.
            User existingUser = GetByKey(dstUser.Email);
            User addedUser = _mapper.Map<User>(dstUser);
            if (existingUser != null)
            {
                _dirtyUsersToUpdate.Add(idpUser);
                // The cache is updated at once, so GetAll and GetByKey return the stored values
                // before Flush sends them.
                _allUsersCache[idpUser.email] = addedUser;

                Trace.TraceInformation($@"{DateTime.Now} - Marking user {dstUser.Email} to update in IDP.");
            }
            else
            {
                _dirtyUsersToCreate.Add(idpUser);
                _allUsersCache.Add(idpUser.email, addedUser);

                Trace.TraceInformation($@"{DateTime.Now} - Marking user {dstUser.Email} to add in IDP.");
            }
        }

        [SuppressMessage("ReSharper", "RedundantAssignment")]
        public bool Flush()
        {
            ErrorAnswer error;
            Stopwatch stopwatch = Stopwatch.StartNew();

            Trace.WriteLine($@"Marked for update - {_dirtyUsersToUpdate.Count} users, for create - {_dirtyUsersToCreate.Count} users in IDP.");

            // index keeps counting through both loops, so progress is reported against the
            // combined total: with 3 creates and 12 updates, totalCount is 15 and the only event
            // fires at index 10, on the seventh update.
            var totalCount = _dirtyUsersToUpdate.Count + _dirtyUsersToCreate.Count;
            var index = 1;

            int updatedCount = 0;
            int addedCount = 0;
            // Iterates a copy of the set; each created user is replaced in the cache by the
            // version the IDP returns, and failures, whether reported through the error answer or
            // thrown, are only traced.
            foreach (IdpUser idpUser in _dirtyUsersToCreate.ToArray())
            {
                Trace.TraceInformation($"{DateTime.Now} - Adding {idpUser.email} to IDP ");
                try
                {
                    IdpUser inserted;
                    if (_client.TryCreateUser(idpUser, _accessToken, out inserted, out error))
                    {
                        _allUsersCache[inserted.email] = _mapper.Map<User>(inserted);
                        addedCount++;
                        Trace.TraceInformation($"{DateTime.Now} - Added {idpUser.email} successfully");
                    }
                    else
                    {
                        Trace.TraceError($"Error while adding {idpUser.email} to IDP: {error.detail}");
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"Error while adding {idpUser.email} to IDP: {ex.Message}");
                }

                if (index % 10 == 0)
                {
                    var i = index;
                    OnProgressEvent(new ProgressEventArgs(i, totalCount));
                }

                index++;
            }

            // Cleared even when some creates failed, so a later Flush sends those users again only
            // if Store queues them anew.
            _dirtyUsersToCreate.Clear();

            foreach (IdpUser idpUser in _dirtyUsersToUpdate.ToArray())
            {
                Trace.TraceInformation($"{DateTime.Now} - Updating {idpUser.email} to IDP ");
                try
                {
                    IdpUser updated;
                    if (_client.TryUpdateUser(idpUser, _accessToken, out updated, out error))
                    {
                        // Unlike the create loop, this puts the user as sent into the cache, not
                        // the updated object the IDP returned.
                        _allUsersCache[idpUser.email] = _mapper.Map<User>(idpUser);
                        updatedCount++;
                        Trace.TraceInformation($"{DateTime.Now} - Updated {idpUser.email} successfully");
                    }
                    else
                    {
                        Trace.TraceError($"Error while updating {idpUser.email} to IDP: {error.detail}");
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"Error while updating {idpUser.email} to IDP: {ex.Message}");
                }

                if (index% 10 == 0)
                {
                    var i = index;
                    OnProgressEvent(new ProgressEventArgs(i, totalCount));
                }

                index++;
            }

            _dirtyUsersToUpdate.Clear();

            stopwatch.Stop();
            Trace.WriteLine($@"Successfully updated - {updatedCount} users, created - {addedCount} users in IDP in {stopwatch.Elapsed}.");

            // The result is true whatever the outcome of the individual calls; failures appear
            // only in the trace.
            return true;
        }


        public void OnProgressEvent(ProgressEventArgs e)
        {
            // Raised only when a handler is attached; SyncProcedure subscribes to it and passes
            // these events on.
            ProgressEvent?.Invoke(this, e);
        }


        public override string ToString()
        {
            return "IDP.UserRepository";
        }
    }
}
