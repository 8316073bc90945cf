-- Procedures of the InternalAPI login.

-- sp_GetAPIKey: retval is the user's API key for the department (GET /api/apikey): the latest key that has not expired,
-- or a new one when there is none; NULL when the user is no member of the department. A new key lasts 30 days, the
-- lifetime InternalAPI gives a saved login session.
CREATE OR REPLACE FUNCTION dbo.sp_GetAPIKey(p_DeptId integer, p_UserId integer, INOUT p_retval text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  SELECT k.id::text INTO p_retval
  FROM dbo.apikeys k
  WHERE k.deptid = p_DeptId AND k.userid = p_UserId AND k.expirationdate > now()
  ORDER BY k.expirationdate DESC
  LIMIT 1;
  IF p_retval IS NULL AND EXISTS (SELECT 1 FROM dbo.persondepts pd WHERE pd.deptid = p_DeptId AND pd.userid = p_UserId) THEN
    INSERT INTO dbo.apikeys (id, deptid, userid, expirationdate)
    VALUES (gen_random_uuid(), p_DeptId, p_UserId, now() + interval '30 days')
    RETURNING id::text INTO p_retval;
  END IF;
END $$;
