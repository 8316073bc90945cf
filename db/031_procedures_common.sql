-- Procedures of the parts every item shares (filters ...), called through the ZALNETIA.Core StoredProcedures wrappers.

-- sp_Get_Filters: the filters of an entity that a user of a department may pick in a project: the department's
-- company-wide filters (public, no project), the project's public ones and the user's own private ones (in the project
-- or company-wide), by title. Columns are TableFilter's.
CREATE OR REPLACE FUNCTION dbo.sp_Get_Filters(p_DeptId integer, p_UserId integer, p_EntityCode text, p_ProjId integer)
RETURNS SETOF dbo.filters
LANGUAGE sql STABLE AS $$
  SELECT f.* FROM dbo.filters f
  WHERE f.deptid = p_DeptId AND f.entitycode = p_EntityCode
    AND (COALESCE(f.projid, 0) = 0 OR f.projid = p_ProjId)
    AND (f.ispublic = 'Y' OR f.updateuserid = p_UserId OR f.createuserid = p_UserId)
  ORDER BY f.title, f.filterid
$$;
