-- Procedures and views of the department, project and preference paths that ZALNETIA.Core's managers take (DeptRepository,
-- ProjectRepository, PreferenceRepository; PreferenceManager's edition limits read View_Preferences). Each is written
-- from what its wrapper (ZALNETIA.Core Repository/StoredProcedures) sends and what the callers read back.
-- UserName: the updating person's "FirstName LastName" (as EmailManager writes names); Nbr*: the notes, attachments and
-- scheduled events that point at the row (FKId + EntityCode as the enum writes it).

-- sp_Add_Depts @CompanyId, @DeptName, @ProjId, @UpdateUserId: adds a department; retval gets the new DeptId
-- (0 = nothing added: DeptRepository.Add then returns null).
CREATE OR REPLACE FUNCTION dbo.sp_Add_Depts(p_CompanyId integer, p_DeptName text, p_ProjId integer, p_UpdateUserId integer,
  INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_DeptName IS NULL OR btrim(p_DeptName) = '' THEN
    p_retval := 0;
    RETURN;
  END IF;
  INSERT INTO dbo.depts (companyid, deptname, updateuserid, datecreated, dateupdated)
  VALUES (COALESCE(p_CompanyId, 0), p_DeptName, COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate())
  RETURNING deptid INTO p_retval;
END $$;

-- ViewDept: the department with the updating person's name and its company's name.
CREATE OR REPLACE VIEW dbo.view_depts AS
  SELECT d.deptid, d.companyid, d.deptname, d.updateuserid, d.datecreated, d.dateupdated, d.pagesize,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username, c.companyname
  FROM dbo.depts d
  LEFT JOIN dbo.companies c ON c.companyid = d.companyid
  LEFT JOIN dbo.persons u ON u.userid = d.updateuserid;

-- sp_Add_Projects: adds a project of a department ('Y'/'N' flags as ProjectRepository sends them); retval = ProjId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_Projects(p_DeptId integer, p_ProjName text, p_UpdateUserId integer,
  p_DateBeginScheduled timestamp, p_DateBeginActual timestamp, p_DateEndScheduled timestamp, p_DateEndActual timestamp,
  p_EstHrs numeric, p_ActualHrs numeric, p_EstCost numeric, p_ActualCost numeric, p_IsAutoCalc text, p_IsActive text,
  p_Custom1 text, p_Custom2 text, p_Custom3 text, p_Custom4 text, p_Custom5 text, p_Custom6 text, p_Custom7 text,
  p_Custom8 text, p_Custom9 text, p_Custom10 text, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_DeptId IS NULL THEN
    RAISE EXCEPTION 'sp_Add_Projects: DeptId is required';
  END IF;
  INSERT INTO dbo.projects (deptid, projname, updateuserid, datecreated, dateupdated, datebeginscheduled, datebeginactual,
                            dateendscheduled, dateendactual, esthrs, actualhrs, estcost, actualcost, isautocalc, isactive,
                            custom1, custom2, custom3, custom4, custom5, custom6, custom7, custom8, custom9, custom10)
  VALUES (p_DeptId, p_ProjName, COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), p_DateBeginScheduled,
          p_DateBeginActual, p_DateEndScheduled, p_DateEndActual, p_EstHrs, p_ActualHrs, p_EstCost, p_ActualCost,
          COALESCE(p_IsAutoCalc, 'N'), COALESCE(p_IsActive, 'Y'), p_Custom1, p_Custom2, p_Custom3, p_Custom4, p_Custom5,
          p_Custom6, p_Custom7, p_Custom8, p_Custom9, p_Custom10)
  RETURNING projid INTO p_retval;
END $$;

-- ViewProject: the project with the updating person's name and its counts of notes, files and events.
CREATE OR REPLACE VIEW dbo.view_projects AS
  SELECT p.*, NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         (SELECT count(*)::int FROM dbo.notes n WHERE n.fkid = p.projid AND n.entitycode = 'Projects') AS nbrnotes,
         (SELECT count(*)::int FROM dbo.scheduledevents e WHERE e.fkid = p.projid AND e.entitycode = 'Projects') AS nbrevents,
         (SELECT count(*)::int FROM dbo.attachments a WHERE a.fkid = p.projid AND a.entitycode = 'Projects') AS nbrfiles
  FROM dbo.projects p
  LEFT JOIN dbo.persons u ON u.userid = p.updateuserid;

-- sp_Add_Preferences: saves a setting; a row of the same app, user, project, department and code takes the new value
-- (PreferenceRepository: preferences are changed through Add, never updated or removed); retval = PreferenceId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_Preferences(p_AppCode text, p_UserId integer, p_ProjId integer, p_Code text,
  p_Value text, p_UpdateUserId integer, p_DeptId integer, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_Code IS NULL THEN
    RAISE EXCEPTION 'sp_Add_Preferences: Code is required';
  END IF;
  UPDATE dbo.preferences
     SET value = p_Value, updateuserid = COALESCE(p_UpdateUserId, 0), dateupdated = dbo.getdate()
   WHERE appcode IS NOT DISTINCT FROM p_AppCode AND userid = COALESCE(p_UserId, 0) AND projid = COALESCE(p_ProjId, 0)
     AND deptid IS NOT DISTINCT FROM p_DeptId AND lower(code) = lower(p_Code)
  RETURNING preferenceid INTO p_retval;
  IF p_retval IS NULL THEN
    INSERT INTO dbo.preferences (appcode, userid, projid, code, value, updateuserid, datecreated, dateupdated, deptid)
    VALUES (p_AppCode, COALESCE(p_UserId, 0), COALESCE(p_ProjId, 0), p_Code, p_Value, COALESCE(p_UpdateUserId, 0),
            dbo.getdate(), dbo.getdate(), p_DeptId)
    RETURNING preferenceid INTO p_retval;
  END IF;
END $$;

-- ViewPreference: the setting with the updating person's name and its counts of files and notes (text in the model).
CREATE OR REPLACE VIEW dbo.view_preferences AS
  SELECT s.preferenceid, s.appcode, s.userid, s.code, s.value, s.updateuserid, s.datecreated, s.dateupdated, s.deptid,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username, s.projid,
         (SELECT count(*) FROM dbo.attachments a WHERE a.fkid = s.preferenceid AND a.entitycode = 'EntityPreference')::text AS nbrfiles,
         (SELECT count(*) FROM dbo.notes n WHERE n.fkid = s.preferenceid AND n.entitycode = 'EntityPreference')::text AS nbrnotes
  FROM dbo.preferences s
  LEFT JOIN dbo.persons u ON u.userid = s.updateuserid;

-- sp_Add_Validations: adds a choice-list item (ProjectManager.Add seeds a new project's lists through it); a new item
-- is active; retval = ValidationId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_Validations(p_AppCode text, p_ProjId integer, p_ValidationType text, p_Code text,
  p_Description text, p_Grouping1 text, p_Grouping2 text, p_SortOrder integer, p_UpdateUserId integer,
  p_IsNonStandard text, p_Description2 text, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_ProjId IS NULL OR p_ValidationType IS NULL OR p_Code IS NULL THEN
    RAISE EXCEPTION 'sp_Add_Validations: ProjId, ValidationType and Code are required';
  END IF;
  INSERT INTO dbo.validations (appcode, validationtype, code, description, grouping1, grouping2, sortorder, isactive,
                               updateuserid, datecreated, dateupdated, isnonstandard, description2, projid)
  VALUES (p_AppCode, p_ValidationType, p_Code, p_Description, p_Grouping1, p_Grouping2, COALESCE(p_SortOrder, 0), 'Y',
          COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), COALESCE(p_IsNonStandard, 'N'), p_Description2, p_ProjId)
  RETURNING validationid INTO p_retval;
END $$;
