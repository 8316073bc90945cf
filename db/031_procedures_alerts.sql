-- Procedures of e-mail alerts, preferences and contacts, called through the ZALNETIA.Core StoredProcedures wrappers.

-- sp_UpdateUserAlerts (ZALNETIA.Core AlertManager.UpdateUserAlerts, before a user's alerts are listed or one is added): the user
-- gets a subscription for all projects (project 0, not sent by e-mail until turned on) to each alert of the
-- department (user 0, of the department or of every department) that the user has none of yet.
CREATE OR REPLACE FUNCTION dbo.sp_UpdateUserAlerts(p_AppCode text, p_UserId integer, p_DeptId integer, p_UpdateUserId integer)
RETURNS void
LANGUAGE sql AS $$
  INSERT INTO dbo.alerts (appcode, userid, title, description, isemail, isinbox, isfax, entitycode, eventrule, updateuserid,
                          datecreated, dateupdated, colname, onupdatevalue, alertmessage, listtypecode, deptid, projid)
  SELECT a.appcode, p_UserId, a.title, a.description, 'N', a.isinbox, a.isfax, a.entitycode, a.eventrule, p_UpdateUserId,
         dbo.getdate(), dbo.getdate(), a.colname, a.onupdatevalue, a.alertmessage, a.listtypecode, p_DeptId, 0
  FROM dbo.alerts a
  WHERE a.userid = 0 AND a.appcode = p_AppCode AND a.deptid IN (0, p_DeptId)
    AND NOT EXISTS (SELECT 1 FROM dbo.alerts u
                    WHERE u.userid = p_UserId AND u.appcode = a.appcode AND u.deptid = p_DeptId AND u.projid = 0
                      AND u.entitycode = a.entitycode AND u.title = a.title
                      AND COALESCE(u.listtypecode, '') = COALESCE(a.listtypecode, ''))
$$;
