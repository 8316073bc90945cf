-- Procedures of departments' people, project users and security groups: each written from what its
-- wrapper (ZALNETIA.Core Repository/StoredProcedures) sends and what its callers read back.

-- sp_Add_PersonSecurityGroups: puts the person in a security group for a project; retval = PersonSecurityGroupId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_PersonSecurityGroups(p_UserId integer, p_ProjId integer, p_SecurityGroupId integer,
  p_UpdateUserId integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_UserId IS NULL OR p_ProjId IS NULL OR p_SecurityGroupId IS NULL THEN
    RAISE EXCEPTION 'sp_Add_PersonSecurityGroups: UserId, ProjId and SecurityGroupId are required';
  END IF;
  INSERT INTO dbo.personsecuritygroups (userid, projid, securitygroupid, datecreated, dateupdated, updateuserid)
  VALUES (p_UserId, p_ProjId, p_SecurityGroupId, dbo.getdate(), dbo.getdate(), COALESCE(p_UpdateUserId, 0))
  RETURNING personsecuritygroupid INTO p_retval;
END $$;

-- sp_UpdatePersonPrivsCurrProject: the person's rights on the project become those of the security group.
CREATE OR REPLACE FUNCTION dbo.sp_UpdatePersonPrivsCurrProject(p_ProjId integer, p_UserId integer, p_SecurityGroupId integer,
  p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.personprivs WHERE userid = p_UserId AND projid = p_ProjId AND folderid IS NULL AND forumid IS NULL;
  INSERT INTO dbo.personprivs (userid, projid, entitycode, canread, canadd, canupdate, candelete, updateuserid, datecreated,
                               dateupdated)
  SELECT p_UserId, p_ProjId, g.entitycode, g.canread, g.canadd, g.canupdate, g.candelete, COALESCE(p_UpdateUserId, 0),
         dbo.getdate(), dbo.getdate()
  FROM dbo.securitygroupprivs g
  WHERE g.securitygroupid = p_SecurityGroupId;
$$;

-- sp_UpdatePersonPrivsFromSecGroupPrivs: after a security group's rights change, every member takes them again in each
-- project where the member is in that group.
CREATE OR REPLACE FUNCTION dbo.sp_UpdatePersonPrivsFromSecGroupPrivs(p_SecurityGroupId integer, p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  SELECT dbo.sp_UpdatePersonPrivsCurrProject(psg.projid, psg.userid, psg.securitygroupid, p_UpdateUserId)
  FROM dbo.personsecuritygroups psg
  WHERE psg.securitygroupid = p_SecurityGroupId;
$$;

-- sp_Add_SecurityGroups: adds a security group of a department; retval = SecurityGroupId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_SecurityGroups(p_AppCode text, p_DeptId integer, p_GroupName text, p_Description text,
  p_UpdateUserId integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_DeptId IS NULL OR p_GroupName IS NULL OR btrim(p_GroupName) = '' THEN
    RAISE EXCEPTION 'sp_Add_SecurityGroups: DeptId and GroupName are required';
  END IF;
  INSERT INTO dbo.securitygroups (appcode, deptid, groupname, description, datecreated, dateupdated, updateuserid)
  VALUES (p_AppCode, p_DeptId, p_GroupName, p_Description, dbo.getdate(), dbo.getdate(), COALESCE(p_UpdateUserId, 0))
  RETURNING securitygroupid INTO p_retval;
END $$;

-- sp_Add_SecurityGroupPrivs: gives a security group its rights ('Y'/'N') on an entity; retval = SecurityGroupPrivId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_SecurityGroupPrivs(p_SecurityGroupId integer, p_EntityCode text, p_CanRead text,
  p_CanAdd text, p_CanUpdate text, p_CanDelete text, p_UpdateUserId integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_SecurityGroupId IS NULL OR p_EntityCode IS NULL THEN
    RAISE EXCEPTION 'sp_Add_SecurityGroupPrivs: SecurityGroupId and EntityCode are required';
  END IF;
  INSERT INTO dbo.securitygroupprivs (securitygroupid, entitycode, canread, canadd, canupdate, candelete, datecreated,
                                      dateupdated, updateuserid)
  VALUES (p_SecurityGroupId, p_EntityCode, COALESCE(p_CanRead, 'N'), COALESCE(p_CanAdd, 'N'), COALESCE(p_CanUpdate, 'N'),
          COALESCE(p_CanDelete, 'N'), dbo.getdate(), dbo.getdate(), COALESCE(p_UpdateUserId, 0))
  RETURNING securitygroupprivid INTO p_retval;
END $$;

-- sp_Get_PersonbyDeptId: the people of a department (PersonDepts) as View_Persons has them; IsActive and
-- IsSecurityAdmin ('Y'/'N', the department's administrator flag), when given, keep only the people who match.
CREATE OR REPLACE FUNCTION dbo.sp_Get_PersonbyDeptId(p_DeptId integer, p_IsActive text, p_IsSecurityAdmin text)
RETURNS SETOF dbo.view_persons
LANGUAGE sql STABLE AS $$
  SELECT v.*
  FROM dbo.view_persons v
  JOIN dbo.persondepts pd ON pd.userid = v.userid AND pd.deptid = p_DeptId
  WHERE (p_IsActive IS NULL OR COALESCE(v.isactive, 'N') = p_IsActive)
    AND (p_IsSecurityAdmin IS NULL OR COALESCE(pd.isadministrator, 'N') = p_IsSecurityAdmin)
  ORDER BY v.userid;
$$;

-- sp_Copy_UsersToProject: the listed users ("3,7") get in the destination project the security groups and rights they
-- have in the source project (ProjectManager.CopyProjectData, when a new project copies another's users).
CREATE OR REPLACE FUNCTION dbo.sp_Copy_UsersToProject(p_SourceProjectId integer, p_DestinationProjectId integer,
  p_UserIdsToCopy text, p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO dbo.personsecuritygroups (userid, projid, securitygroupid, datecreated, dateupdated, updateuserid)
  SELECT s.userid, p_DestinationProjectId, s.securitygroupid, dbo.getdate(), dbo.getdate(), COALESCE(p_UpdateUserId, 0)
  FROM dbo.personsecuritygroups s
  WHERE s.projid = p_SourceProjectId
    AND s.userid IN (SELECT btrim(u)::integer FROM unnest(string_to_array(p_UserIdsToCopy, ',')) u WHERE btrim(u) <> '')
    AND NOT EXISTS (SELECT 1 FROM dbo.personsecuritygroups d WHERE d.userid = s.userid AND d.projid = p_DestinationProjectId);
  DELETE FROM dbo.personprivs d
  WHERE d.projid = p_DestinationProjectId
    AND d.userid IN (SELECT btrim(u)::integer FROM unnest(string_to_array(p_UserIdsToCopy, ',')) u WHERE btrim(u) <> '');
  INSERT INTO dbo.personprivs (userid, projid, entitycode, canread, canadd, canupdate, candelete, updateuserid, datecreated,
                               dateupdated, folderid, forumid)
  SELECT s.userid, p_DestinationProjectId, s.entitycode, s.canread, s.canadd, s.canupdate, s.candelete,
         COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), s.folderid, s.forumid
  FROM dbo.personprivs s
  WHERE s.projid = p_SourceProjectId
    AND s.userid IN (SELECT btrim(u)::integer FROM unnest(string_to_array(p_UserIdsToCopy, ',')) u WHERE btrim(u) <> '');
$$;

-- sp_Create_ProjectGrids: the destination project's grid of an entity (FormName, user 0) becomes a copy of the source
-- project's, or of the defaults (project 0) when the source is 0 or has none.
CREATE OR REPLACE FUNCTION dbo.sp_Create_ProjectGrids(p_SourceProjectId integer, p_DestinationProjectId integer,
  p_EntityCode text)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.grids WHERE projid = p_DestinationProjectId AND formname = p_EntityCode AND userid = 0;
  INSERT INTO dbo.grids (userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth, coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight, defaultvalue, formula, listtypecode, minvalue, maxvalue, isfieldbasedchoicelist, basedongridid, isdetailedlinkvisible, dbconnection, coldescription, allowgrouping, displaywidthpx, isinternaluseonly, rptcolwidth, rptcoldatatype, subformname, projid, datecreated)
  SELECT userid, formname, gridname, quickeditsection, colnbr, colnbrquickedit, colname, colcaption, colwidth, coldatatype, iscollocked, iscolvisible, iscolvisiblequickedit, isrequired, dropdownsql, rowheight, defaultvalue, formula, listtypecode, minvalue, maxvalue, isfieldbasedchoicelist, basedongridid, isdetailedlinkvisible, dbconnection, coldescription, allowgrouping, displaywidthpx, isinternaluseonly, rptcolwidth, rptcoldatatype, subformname, p_DestinationProjectId, dbo.getdate()
  FROM dbo.grids g
  WHERE g.formname = p_EntityCode AND g.userid = 0
    AND g.projid = CASE WHEN COALESCE(p_SourceProjectId, 0) > 0
                             AND EXISTS (SELECT 1 FROM dbo.grids s WHERE s.projid = p_SourceProjectId AND s.formname = p_EntityCode AND s.userid = 0)
                        THEN p_SourceProjectId ELSE 0 END;
$$;

-- sp_Copy_FoldersToProject: the source project's folder tree of an entity is copied into the destination project
-- (ProjectManager.CopyProjectData and SynchronizeProject); a folder of the same name under the same parent is kept, not
-- doubled. Parents are copied before their children, so each copy points at its parent's copy.
CREATE OR REPLACE FUNCTION dbo.sp_Copy_FoldersToProject(p_SourceProjectId integer, p_DestinationProjectId integer,
  p_EntityCode text, p_UpdateUserId integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
  f record;
  v_Parent integer;
  v_Id integer;
BEGIN
  CREATE TEMP TABLE IF NOT EXISTS folder_copies (sourceid integer PRIMARY KEY, copyid integer) ON COMMIT DROP;
  DELETE FROM folder_copies;
  FOR f IN
    WITH RECURSIVE tree AS (
      SELECT s.*, 0 AS depth FROM dbo.folders s
      WHERE s.projid = p_SourceProjectId AND s.entitycode = p_EntityCode AND COALESCE(s.parentid, 0) = 0
      UNION ALL
      SELECT s.*, t.depth + 1 FROM dbo.folders s JOIN tree t ON s.parentid = t.folderid
      WHERE s.projid = p_SourceProjectId AND s.entitycode = p_EntityCode)
    SELECT * FROM tree ORDER BY depth, folderid
  LOOP
    v_Parent := CASE WHEN COALESCE(f.parentid, 0) = 0 THEN f.parentid ELSE (SELECT c.copyid FROM folder_copies c WHERE c.sourceid = f.parentid) END;
    SELECT d.folderid INTO v_Id FROM dbo.folders d
    WHERE d.projid = p_DestinationProjectId AND d.entitycode = p_EntityCode AND d.foldername = f.foldername
      AND COALESCE(d.parentid, 0) = COALESCE(v_Parent, 0);
    IF v_Id IS NULL THEN
      INSERT INTO dbo.folders (projid, foldername, description, entitycode, ispublic, datecreated, dateupdated, updateuserid,
                               owneruserid, deptid, parentname, isactive, isversion, parentid, formatversion)
      VALUES (p_DestinationProjectId, f.foldername, f.description, f.entitycode, f.ispublic, dbo.getdate(), dbo.getdate(),
              COALESCE(p_UpdateUserId, 0), f.owneruserid, f.deptid, f.parentname, f.isactive, f.isversion, v_Parent, f.formatversion)
      RETURNING folderid INTO v_Id;
    END IF;
    INSERT INTO folder_copies VALUES (f.folderid, v_Id);
  END LOOP;
END $$;

-- sp_Get_LookUpsByEntity: the choice lists (validation types) that an entity's fields read in a project: those named by
-- the dropdown SQL of the entity's grid (the project's, else the defaults of project 0), one row each, as Code.
CREATE OR REPLACE FUNCTION dbo.sp_Get_LookUpsByEntity(p_AppCode text, p_ProjId integer, p_EntityCode text)
RETURNS TABLE (code text, description text, validationtype text, projid integer)
LANGUAGE sql STABLE AS $$
  SELECT DISTINCT m[1], m[1], m[1], p_ProjId
  FROM dbo.grids g
  CROSS JOIN LATERAL regexp_matches(g.dropdownsql, 'ValidationType\s*=\s*''([^'']+)''', 'gi') AS m
  WHERE g.formname = p_EntityCode AND g.userid = 0
    AND g.projid = CASE WHEN EXISTS (SELECT 1 FROM dbo.grids s WHERE s.projid = p_ProjId AND s.formname = p_EntityCode AND s.userid = 0)
                        THEN p_ProjId ELSE 0 END;
$$;

-- sp_Copy_ChoiceListsToProject: the destination project's items of the listed choice lists ("BugStatus,BugSeverity")
-- become a copy of the source project's.
CREATE OR REPLACE FUNCTION dbo.sp_Copy_ChoiceListsToProject(p_SourceProjectId integer, p_DestinationProjectId integer,
  p_ValidationTypes text, p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.validations
  WHERE projid = p_DestinationProjectId
    AND validationtype IN (SELECT btrim(t) FROM unnest(string_to_array(p_ValidationTypes, ',')) t);
  INSERT INTO dbo.validations (appcode, validationtype, code, description, grouping1, grouping2, sortorder, isactive,
                               updateuserid, datecreated, dateupdated, isnonstandard, description2, projid)
  SELECT v.appcode, v.validationtype, v.code, v.description, v.grouping1, v.grouping2, v.sortorder, v.isactive,
         COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), v.isnonstandard, v.description2, p_DestinationProjectId
  FROM dbo.validations v
  WHERE v.projid = p_SourceProjectId
    AND v.validationtype IN (SELECT btrim(t) FROM unnest(string_to_array(p_ValidationTypes, ',')) t);
$$;
