-- Procedures of defects, requirements, releases and tasks and of the rights their services check, as functions (see
-- 000_schema.sql for the calling convention), each written from what its wrapper (034 Repository/StoredProcedures)
-- sends and what its callers expect back.

-- sp_GetLastPersonPrivsUpdates @UserId, @ProjId: when the person's rights on the project last changed
-- (CachedMembershipManager reloads the roles it keeps when this is later than the time it loaded them).
CREATE OR REPLACE FUNCTION dbo.sp_GetLastPersonPrivsUpdates(p_UserId integer, p_ProjId integer)
RETURNS timestamp LANGUAGE sql STABLE AS $$
  SELECT max(COALESCE(pp.dateupdated, pp.datecreated))
  FROM dbo.personprivs pp
  WHERE pp.userid = p_UserId AND pp.projid = p_ProjId;
$$;
