-- Views of e-mail alerts, preferences and contacts (ZALNETIA.Core DbModels View_*), read by InternalAPI and the SOAP API.

-- ViewAlert over Alerts (ZALNETIA.Core AlertRepository, EmailAlertService): the alert with its updater's name; it belongs to its
-- department (GroupType "DeptId", as SetAlertFields sets it). A row of user 0 is a department's alert, a row of a
-- person is that person's subscription to it (project 0: for all projects).
CREATE OR REPLACE VIEW dbo.view_alerts AS
  SELECT a.alertid, a.appcode, a.userid, a.title, a.description, a.isemail, a.isinbox, a.isfax, a.entitycode,
         a.eventrule, a.updateuserid, a.datecreated, a.dateupdated, a.colname, a.onupdatevalue, a.alertmessage,
         a.listtypecode, a.deptid, a.projid, NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         'DeptId'::text AS grouptype, a.deptid AS groupid
  FROM dbo.alerts a
  LEFT JOIN dbo.persons u ON u.userid = a.updateuserid;
