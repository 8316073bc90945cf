-- Procedures of the zenriVia service's classic objects for the parts of items: choice lists (LookUps).

-- sp_Get_LookUpsDistinctByEntity: the choice lists of an entity in a project, one row each: those that the dropdown SQL of the
-- form's grid names (sp_Get_LookUpsByEntity) and the lists of the entity's custom fields ("Bugs-Custom11"), with the
-- description of the list (the project's, else the catalogue's of project 0), else the code.
CREATE OR REPLACE FUNCTION dbo.sp_Get_LookUpsDistinctByEntity(p_AppCode text, p_ProjId integer, p_EntityCode text, p_FormName text)
RETURNS TABLE (code text, description text)
LANGUAGE sql STABLE AS $$
  SELECT l.code,
         COALESCE((SELECT v.description FROM dbo.validations v
                   WHERE v.appcode = p_AppCode AND v.validationtype IN ('Lookups', 'LookUps') AND v.projid IN (0, p_ProjId) AND v.code = l.code
                   ORDER BY v.projid DESC LIMIT 1), l.code)
  FROM (SELECT g.code FROM dbo.sp_Get_LookUpsByEntity(p_AppCode, p_ProjId, p_FormName) g
        UNION
        SELECT v.code FROM dbo.validations v
        WHERE v.appcode = p_AppCode AND v.validationtype = 'LookUps' AND v.projid = p_ProjId AND v.code LIKE p_EntityCode || '-%') AS l
  ORDER BY 1;
$$;

-- sp_Set_LookUpValues: the values of a choice list in a project become the given ones (blanks and repeats, in any case, left
-- out), in their order (SortOrder 1, 2 ...; 0 each when sorted by name); the list gets its row (ValidationType "LookUps") in
-- the project, or its description there is changed.
CREATE OR REPLACE FUNCTION dbo.sp_Set_LookUpValues(p_AppCode text, p_ProjId integer, p_Code text, p_Description text, p_Values text[],
  p_SortValues boolean, p_UserId integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
  r record;
BEGIN
  IF NOT EXISTS (SELECT 1 FROM dbo.validations WHERE appcode = p_AppCode AND validationtype IN ('Lookups', 'LookUps') AND projid = p_ProjId
                 AND code = p_Code) THEN
    INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated, dateupdated,
                                 isnonstandard, projid)
    VALUES (p_AppCode, 'LookUps', p_Code, p_Description, 0, 'Y', p_UserId, dbo.getdate(), dbo.getdate(), 'N', p_ProjId);
  ELSIF COALESCE(p_Description, '') <> '' THEN
    UPDATE dbo.validations SET description = p_Description, updateuserid = p_UserId, dateupdated = dbo.getdate()
    WHERE appcode = p_AppCode AND validationtype = 'LookUps' AND projid = p_ProjId AND code = p_Code;
  END IF;
  DELETE FROM dbo.validations
  WHERE appcode = p_AppCode AND projid = p_ProjId AND validationtype = p_Code AND NOT (code = ANY (COALESCE(p_Values, '{}')));
  FOR r IN
    SELECT d.code, CASE WHEN p_SortValues THEN 0 ELSE row_number() OVER (ORDER BY d.n) END AS sortorder
    FROM (SELECT DISTINCT ON (lower(btrim(u.x))) btrim(u.x) AS code, u.n
          FROM unnest(p_Values) WITH ORDINALITY AS u(x, n) WHERE btrim(u.x) <> '' ORDER BY lower(btrim(u.x)), u.n) AS d
  LOOP
    UPDATE dbo.validations SET sortorder = r.sortorder, updateuserid = p_UserId, dateupdated = dbo.getdate()
    WHERE appcode = p_AppCode AND projid = p_ProjId AND validationtype = p_Code AND code = r.code;
    IF NOT FOUND THEN
      INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated, dateupdated,
                                   isnonstandard, projid)
      VALUES (p_AppCode, p_Code, r.code, r.code, r.sortorder, 'Y', p_UserId, dbo.getdate(), dbo.getdate(), 'N', p_ProjId);
    END IF;
  END LOOP;
END $$;
