-- Views of departments' people, project users and security groups: the models' columns in lower case.
-- UserName: the updating person's "FirstName LastName"; PersonName: the person's own; Nbr*: the rows that point at the
-- person (FKId + EntityCode 'Persons'), as view_persons counts them.

-- ViewPersonDept: each person of each department (PersonDepts), with the person's custom fields 11-90 (CustomFieldValues
-- of 'Persons') and the department's administrator flag as IsSecurityAdmin.
CREATE OR REPLACE VIEW dbo.view_persondepts AS
  SELECT p.userid, p.password, p.firstname, p.mi, p.lastname, p.homephone, p.workphone, p.cellphone, p.otherphone, p.pager,
         p.fax, p.title, p.companyname, p.grouping, p.subgrouping, p.email, p.email2, p.website, p.website2, p.isloggedon,
         COALESCE(pd.isadministrator, 'N') AS issecurityadmin, p.isactive, p.datefirstlogon, p.datelastlogon,
         p.nbrtimeslogon, p.custom1, p.custom2, p.custom3, p.custom4, p.custom5, p.custom6, p.custom7, p.custom8, p.custom9,
         p.custom10, p.newsletters, p.contactperson, p.spousename, p.dateofanniv, p.isselected, p.comments, p.timezonecode,
         p.updateuserid, p.datecreated, p.dateupdated, p.discount, p.importid, p.primarydeptid, p.logonattempts,
         p.isadaccount, p.adsearchvalue, p.globalid, p.lastlogonattempt, pd.deptid,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS personname,
         (SELECT count(*)::int FROM dbo.addresses a WHERE a.fkid = p.userid AND a.entitycode = 'Persons') AS nbraddresses,
         (SELECT count(*)::int FROM dbo.personvariables v WHERE v.userid = p.userid) AS nbrvariables,
         cfv.custom11, cfv.custom12, cfv.custom13, cfv.custom14, cfv.custom15, cfv.custom16, cfv.custom17, cfv.custom18, cfv.custom19, cfv.custom20, cfv.custom21, cfv.custom22, cfv.custom23, cfv.custom24, cfv.custom25, cfv.custom26, cfv.custom27, cfv.custom28, cfv.custom29, cfv.custom30, cfv.custom31, cfv.custom32, cfv.custom33, cfv.custom34, cfv.custom35, cfv.custom36, cfv.custom37, cfv.custom38, cfv.custom39, cfv.custom40, cfv.custom41, cfv.custom42, cfv.custom43, cfv.custom44, cfv.custom45, cfv.custom46, cfv.custom47, cfv.custom48, cfv.custom49, cfv.custom50, cfv.custom51, cfv.custom52, cfv.custom53, cfv.custom54, cfv.custom55, cfv.custom56, cfv.custom57, cfv.custom58, cfv.custom59, cfv.custom60, cfv.custom61, cfv.custom62, cfv.custom63, cfv.custom64, cfv.custom65, cfv.custom66, cfv.custom67, cfv.custom68, cfv.custom69, cfv.custom70, cfv.custom71, cfv.custom72, cfv.custom73, cfv.custom74, cfv.custom75, cfv.custom76, cfv.custom77, cfv.custom78, cfv.custom79, cfv.custom80, cfv.custom81, cfv.custom82, cfv.custom83, cfv.custom84, cfv.custom85, cfv.custom86, cfv.custom87, cfv.custom88, cfv.custom89, cfv.custom90, 
         (SELECT count(*)::int FROM dbo.notes n WHERE n.fkid = p.userid AND n.entitycode = 'Persons') AS nbrnotes,
         (SELECT count(*)::int FROM dbo.scheduledevents e WHERE e.fkid = p.userid AND e.entitycode = 'Persons') AS nbrevents,
         (SELECT count(*)::int FROM dbo.attachments f WHERE f.fkid = p.userid AND f.entitycode = 'Persons') AS nbrfiles
  FROM dbo.persondepts pd
  JOIN dbo.persons p ON p.userid = pd.userid
  LEFT JOIN dbo.persons u ON u.userid = p.updateuserid
  LEFT JOIN dbo.customfieldvalues cfv ON cfv.fkid = p.userid AND cfv.entitycode = 'Persons';

-- ViewPersonsCurrProj: the users of a project: each person with a right on the project (PersonPrivs), once per project,
-- with the project's department (DeptId).
CREATE OR REPLACE VIEW dbo.view_personscurrproj AS
  SELECT p.userid, p.password, p.firstname, p.mi, p.lastname, p.homephone, p.workphone, p.cellphone, p.otherphone, p.pager,
         p.fax, p.title, p.companyname, p.grouping, p.subgrouping, p.email, p.email2, p.website, p.website2, p.isloggedon,
         COALESCE(pd.isadministrator, 'N') AS issecurityadmin, p.isactive, p.datefirstlogon, p.datelastlogon,
         p.nbrtimeslogon, p.newsletters, p.contactperson, p.spousename, p.dateofanniv, p.isselected, p.comments,
         p.timezonecode, p.updateuserid,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS personname,
         p.datecreated, p.dateupdated, COALESCE(p.discount, 0) AS discount, COALESCE(p.importid, 0) AS importid,
         pr.deptid, p.primarydeptid, COALESCE(p.logonattempts, 0) AS logonattempts, p.isadaccount, p.adsearchvalue,
         p.globalid, pp.projid,
         (SELECT count(*) FROM dbo.addresses a WHERE a.fkid = p.userid AND a.entitycode = 'Persons')::text AS nbraddresses,
         (SELECT count(*) FROM dbo.personvariables v WHERE v.userid = p.userid)::text AS nbrvariables,
         (SELECT count(*) FROM dbo.notes n WHERE n.fkid = p.userid AND n.entitycode = 'Persons')::text AS nbrnotes,
         (SELECT count(*) FROM dbo.scheduledevents e WHERE e.fkid = p.userid AND e.entitycode = 'Persons')::text AS nbrevents,
         (SELECT count(*) FROM dbo.attachments f WHERE f.fkid = p.userid AND f.entitycode = 'Persons')::text AS nbrfiles
  FROM (SELECT DISTINCT userid, projid FROM dbo.personprivs) pp
  JOIN dbo.persons p ON p.userid = pp.userid
  JOIN dbo.projects pr ON pr.projid = pp.projid
  LEFT JOIN dbo.persondepts pd ON pd.userid = p.userid AND pd.deptid = pr.deptid
  LEFT JOIN dbo.persons u ON u.userid = p.updateuserid;

-- ViewPersonSecurityGroup: each person of a department against each project of that department, with the person's
-- security group there (PersonSecurityGroups) when there is one: PersonSecurityGroupId and SecurityGroupId are 0 where the
-- person has none. AppCode: the department's subscription; SecurityUserName: the person's name; UserName: the name of who
-- put the person in the group.
CREATE OR REPLACE VIEW dbo.view_personsecuritygroups AS
  SELECT COALESCE(sg.appcode, da.appcode) AS appcode, pd.deptid, pr.projid, pr.projname, p.userid,
         NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS securityusername,
         COALESCE(psg.personsecuritygroupid, 0) AS personsecuritygroupid, COALESCE(psg.securitygroupid, 0) AS securitygroupid,
         psg.datecreated, psg.dateupdated, psg.updateuserid, sg.groupname,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         p.email, p.workphone, p.isactive, COALESCE(pr.isactive, 'N') AS isprojectactive
  FROM dbo.persondepts pd
  JOIN dbo.persons p ON p.userid = pd.userid
  JOIN dbo.projects pr ON pr.deptid = pd.deptid
  LEFT JOIN LATERAL (SELECT d.appcode FROM dbo.deptapps d WHERE d.deptid = pd.deptid ORDER BY d.deptappid LIMIT 1) da ON true
  LEFT JOIN dbo.personsecuritygroups psg ON psg.userid = pd.userid AND psg.projid = pr.projid
  LEFT JOIN dbo.securitygroups sg ON sg.securitygroupid = psg.securitygroupid
  LEFT JOIN dbo.persons u ON u.userid = psg.updateuserid;

-- ViewSharedReport: each shared report (SharedReports) with its report's name, source and department (CrView) and the
-- name of who shared it.
CREATE OR REPLACE VIEW dbo.view_sharedreports AS
  SELECT s.id, s.token, s.crviewid, s.createdby, s.datecreated, s.lastaccess, s.accesscount, s.isactive,
         NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS createdbyname, c.rptname, c.rptsource, c.deptid
  FROM dbo.sharedreports s
  JOIN dbo.crview c ON c.crviewid = s.crviewid
  LEFT JOIN dbo.persons p ON p.userid = s.createdby;

-- ViewBugsAdHoc: the defects as the ad-hoc report reads them: View_Bugs with the project's department and name.
CREATE OR REPLACE VIEW dbo.view_bugsadhoc AS
  SELECT v.*, p.deptid, p.projname
  FROM dbo.view_bugs v
  JOIN dbo.projects p ON p.projid = v.projid;

-- ViewListManager: the department's item lists (ListManager; GroupId is the department), ListName being the list's title
-- and UserName the name of who last changed it. The report fields and the ad-hoc report read them.
CREATE OR REPLACE VIEW dbo.view_listmanager AS
  SELECT l.listmanagerid, l.appcode, l.listtypecode, l.title AS listname, l.description, l.groupid, l.grouptype,
         l.listvisibility, l.listdataseparatedby, l.listcaption, l.listeditcaption, l.listbehaviors, l.datecreated,
         l.dateupdated, l.updateuserid, NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username, l.title
  FROM dbo.listmanager l
  LEFT JOIN dbo.persons u ON u.userid = l.updateuserid;
