-- Stored procedures of the login and session path, as functions (see 000_schema.sql for the calling convention):
-- ZALNETIA.Core PersonLoginRepository, PersonRepository, PasswordHistoryRepository and the managers above them
-- (MembershipManager, PersonLoginManager, PersonLoginsTask). Each is written from what its wrapper sends
-- (ZALNETIA.Core Repository/StoredProcedures) and what its callers expect back.
-- Times: PersonLogins.DateLogin/DateLogout are UTC (PersonLoginsTask compares DateLogout with DateTime.UtcNow);
-- LastUserActivity is a DateTimeOffset (timestamptz); Persons.DateFirstLogon/DateLastLogon are server time.
-- Flags are 'Y'/'N' text as the mapping profiles read them (PersonLoginProfile, PersonProfile).

-- sp_LogIn @UserId: marks a successful logon of the person (after the login row was added). Called only once the
-- C# checks (password, licence, trial, number of users) passed; refuses a missing, unknown or disabled account.
CREATE OR REPLACE FUNCTION dbo.sp_LogIn(p_UserId integer) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_active text;
BEGIN
  IF p_UserId IS NULL THEN
    RAISE EXCEPTION 'sp_LogIn: UserId is required';
  END IF;
  SELECT isactive INTO v_active FROM dbo.persons WHERE userid = p_UserId FOR UPDATE;
  IF NOT FOUND THEN
    RAISE EXCEPTION 'sp_LogIn: the user % does not exist', p_UserId;
  END IF;
  IF v_active IS DISTINCT FROM 'Y' THEN
    RAISE EXCEPTION 'The account is disabled.';
  END IF;
  UPDATE dbo.persons
     SET isloggedon = 'Y',
         datefirstlogon = COALESCE(datefirstlogon, dbo.getdate()),
         datelastlogon = dbo.getdate(),
         nbrtimeslogon = nbrtimeslogon + 1
   WHERE userid = p_UserId;
END $$;

-- sp_Add_PersonLogins: opens a login row for a user in a department from a machine (IP) and session;
-- retval gets the new PersonLoginId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_PersonLogins(
  p_UserId integer, p_DeptId integer, p_Machine text, p_IsLockedOut text, p_NbrConcurrentUsersLoggedIn integer,
  p_SessionId text, p_SessionIdleTimeout integer, p_AutoRestore integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_UserId IS NULL OR p_DeptId IS NULL THEN
    RAISE EXCEPTION 'sp_Add_PersonLogins: UserId and DeptId are required';
  END IF;
  INSERT INTO dbo.personlogins (userid, deptid, datelogin, datelogout, machine, islockedout, nbrconcurrentusersloggedin,
                                loggedoutby, sessionid, lastuseractivity, sessionidletimeout, autorestore)
  VALUES (p_UserId, p_DeptId, dbo.getutcdate(), NULL, p_Machine, COALESCE(p_IsLockedOut, 'N'), p_NbrConcurrentUsersLoggedIn,
          NULL, p_SessionId, now(), p_SessionIdleTimeout, COALESCE(p_AutoRestore, 0) <> 0)
  RETURNING personloginid INTO p_retval;
END $$;

-- sp_LogoutPersonLogins: closes the open logins of a user in a department from one machine (all machines when
-- @Machine is NULL), recording who logged them out; the person is no longer logged on once no open login is left.
CREATE OR REPLACE FUNCTION dbo.sp_LogoutPersonLogins(p_UserId integer, p_DeptId integer, p_Machine text, p_LoggedOutBy text)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.personlogins
     SET datelogout = dbo.getutcdate(),
         loggedoutby = p_LoggedOutBy
   WHERE userid = p_UserId
     AND deptid = p_DeptId
     AND datelogout IS NULL
     AND (p_Machine IS NULL OR lower(machine) = lower(p_Machine));
  UPDATE dbo.persons
     SET isloggedon = 'N'
   WHERE userid = p_UserId
     AND NOT EXISTS (SELECT 1 FROM dbo.personlogins WHERE userid = p_UserId AND datelogout IS NULL);
END $$;

-- sp_InvalidatePersonLogin: closes one login row (idle timeout, or an admin disabling the user).
CREATE OR REPLACE FUNCTION dbo.sp_InvalidatePersonLogin(p_PersonLoginId integer, p_LoggedOutBy text) RETURNS void
LANGUAGE plpgsql AS $$
DECLARE
  v_userid integer;
BEGIN
  UPDATE dbo.personlogins
     SET datelogout = dbo.getutcdate(),
         loggedoutby = p_LoggedOutBy
   WHERE personloginid = p_PersonLoginId
     AND datelogout IS NULL
  RETURNING userid INTO v_userid;
  IF v_userid IS NOT NULL THEN
    UPDATE dbo.persons
       SET isloggedon = 'N'
     WHERE userid = v_userid
       AND NOT EXISTS (SELECT 1 FROM dbo.personlogins WHERE userid = v_userid AND datelogout IS NULL);
  END IF;
END $$;

-- sp_UpdateUserActivity: the user's session in a department was used now (keeps it from the idle timeout).
CREATE OR REPLACE FUNCTION dbo.sp_UpdateUserActivity(p_UserId integer, p_DeptId integer, p_SessionId text) RETURNS void
LANGUAGE sql AS $$
  UPDATE dbo.personlogins
     SET lastuseractivity = now()
   WHERE userid = p_UserId
     AND deptid = p_DeptId
     AND sessionid = p_SessionId
     AND datelogout IS NULL;
$$;

-- sp_GetExpiredPersonLogins: open, not locked-out logins idle for longer than their SessionIdleTimeout (minutes),
-- oldest first, at most @Limit (100 when NULL); rows as ExpiredPersonLogin.
CREATE OR REPLACE FUNCTION dbo.sp_GetExpiredPersonLogins(p_Limit integer)
RETURNS TABLE (PersonLoginId integer, UserId integer, DeptId integer, SessionId text)
LANGUAGE sql STABLE AS $$
  SELECT l.personloginid, l.userid, l.deptid, l.sessionid
    FROM dbo.personlogins l
   WHERE l.datelogout IS NULL
     AND l.islockedout IS DISTINCT FROM 'Y'
     AND l.sessionidletimeout > 0
     AND COALESCE(l.lastuseractivity, l.datelogin AT TIME ZONE 'utc') + make_interval(mins => l.sessionidletimeout) < now()
   ORDER BY COALESCE(l.lastuseractivity, l.datelogin AT TIME ZONE 'utc'), l.personloginid
   LIMIT COALESCE(p_Limit, 100);
$$;

-- sp_GetPersonDeptsLastLogin: the user's last login per department; rows as PersonDeptLogin.
CREATE OR REPLACE FUNCTION dbo.sp_GetPersonDeptsLastLogin(p_UserId integer)
RETURNS TABLE (DeptId integer, DateLogin timestamp)
LANGUAGE sql STABLE AS $$
  SELECT l.deptid, max(l.datelogin)
    FROM dbo.personlogins l
   WHERE l.userid = p_UserId
     AND l.deptid IS NOT NULL
     AND l.datelogin IS NOT NULL
   GROUP BY l.deptid;
$$;

-- Password history keeps no plain passwords: each entry is 'sha256$<salt>$<hex of sha256(salt || password)>'.
CREATE OR REPLACE FUNCTION dbo.password_history_hash(p_Password text, p_Salt text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT 'sha256$' || p_Salt || '$' || encode(sha256(convert_to(p_Salt || p_Password, 'UTF8')), 'hex')
$$;

CREATE OR REPLACE FUNCTION dbo.password_history_matches(p_Stored text, p_Password text) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$
  SELECT p_Stored IS NOT NULL AND p_Password IS NOT NULL AND split_part(p_Stored, '$', 1) = 'sha256'
     AND p_Stored = dbo.password_history_hash(p_Password, split_part(p_Stored, '$', 2))
$$;

-- sp_Add_PasswordHistory: records a password the user set (MembershipManager passes the plain text).
CREATE OR REPLACE FUNCTION dbo.sp_Add_PasswordHistory(p_UserId integer, p_UpdateUserId integer, p_Password text)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
  IF p_UserId IS NULL OR p_Password IS NULL THEN
    RAISE EXCEPTION 'sp_Add_PasswordHistory: UserId and Password are required';
  END IF;
  INSERT INTO dbo.passwordhistory (userid, password, datecreated, updateuserid)
  VALUES (p_UserId, dbo.password_history_hash(p_Password, md5(random()::text || clock_timestamp()::text)),
          dbo.getdate(), COALESCE(p_UpdateUserId, p_UserId));
END $$;

-- sp_CompareCurrPassword: retval 1 when @Password is the user's current (newest) password, 0 when not,
-- -1 when the user has no password history yet (the caller then seeds it and asks again).
CREATE OR REPLACE FUNCTION dbo.sp_CompareCurrPassword(p_UserId integer, p_Password text, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_stored text;
BEGIN
  SELECT h.password INTO v_stored
    FROM dbo.passwordhistory h
   WHERE h.userid = p_UserId
   ORDER BY h.datecreated DESC, h.passwordhistoryid DESC
   LIMIT 1;
  IF NOT FOUND THEN
    p_retval := -1;
  ELSIF dbo.password_history_matches(v_stored, p_Password) THEN
    p_retval := 1;
  ELSE
    p_retval := 0;
  END IF;
END $$;

-- sp_PasswordIsInHistory: retval 1 when @Password is among the user's kept passwords, else 0.
CREATE OR REPLACE FUNCTION dbo.sp_PasswordIsInHistory(p_UserId integer, p_Password text, INOUT p_retval integer DEFAULT 0)
LANGUAGE sql STABLE AS $$
  SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.passwordhistory h
                            WHERE h.userid = p_UserId AND dbo.password_history_matches(h.password, p_Password))
              THEN 1 ELSE 0 END;
$$;

-- sp_Trim_PasswordHistory: keeps the user's newest @NumPasswords entries (at least the current one).
CREATE OR REPLACE FUNCTION dbo.sp_Trim_PasswordHistory(p_UserId integer, p_NumPasswords integer) RETURNS void
LANGUAGE sql AS $$
  DELETE FROM dbo.passwordhistory h
   WHERE h.userid = p_UserId
     AND h.passwordhistoryid NOT IN (
       SELECT k.passwordhistoryid FROM dbo.passwordhistory k
        WHERE k.userid = p_UserId
        ORDER BY k.datecreated DESC, k.passwordhistoryid DESC
        LIMIT GREATEST(COALESCE(p_NumPasswords, 1), 1));
$$;

-- sp_GetPersonDeptAdmin: retval 1 when the user is an administrator of the department, else 0.
CREATE OR REPLACE FUNCTION dbo.sp_GetPersonDeptAdmin(p_UserId integer, p_DeptId integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE sql STABLE AS $$
  SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.persondepts d
                            WHERE d.userid = p_UserId AND d.deptid = p_DeptId AND upper(d.isadministrator) = 'Y')
              THEN 1 ELSE 0 END;
$$;

-- sp_SetPersonDeptAdmin: sets or clears the user's administrator flag in the department.
CREATE OR REPLACE FUNCTION dbo.sp_SetPersonDeptAdmin(p_UserId integer, p_DeptId integer, p_IsAdmin boolean) RETURNS void
LANGUAGE sql AS $$
  UPDATE dbo.persondepts
     SET isadministrator = CASE WHEN p_IsAdmin THEN 'Y' ELSE 'N' END,
         dateupdated = dbo.getdate()
   WHERE userid = p_UserId AND deptid = p_DeptId;
$$;
