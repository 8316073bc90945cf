-- Views of the InternalAPI login: the models' columns in lower case.

-- ViewAppSetting: the application settings with the updating person's name (UserName); the login page's options read it.
CREATE OR REPLACE VIEW dbo.view_appsettings AS
  SELECT s.appsettingid, s.appcode, s.parentname, s.settingname, s.friendlyname, s.value, s.isdisplayed, s.settingtypecode,
         s.colwidth, s.coldatatype, s.dropdownsql, s.securityentity, s.sortorder, s.datecreated, s.dateupdated,
         s.updateuserid, s.icon, s.targetframe, s.parentfriendlyname, s.iconexpanded, s.isexpanded,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username
  FROM dbo.appsettings s
  LEFT JOIN dbo.persons u ON u.userid = s.updateuserid;
