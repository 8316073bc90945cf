-- Views of the trial signup and of the REST login that follows it: the models' columns in lower case.

-- ViewPerson: the person with the updating person's name (UserName), the person's own name (PersonName), the primary
-- department (DeptId) and the counts of the person's addresses, variables, notes, events and files.
CREATE OR REPLACE VIEW dbo.view_persons AS
  SELECT p.userid, p.password, p.firstname, p.mi, p.lastname, p.homephone, p.workphone, p.cellphone, p.otherphone, p.pager,
         p.fax, p.title, p.companyname, p.grouping, p.subgrouping, p.email, p.email2, p.website, p.website2, p.isloggedon,
         p.issecurityadmin, p.isactive, p.datefirstlogon, p.datelastlogon, p.nbrtimeslogon, p.newsletters, p.contactperson,
         p.spousename, p.dateofanniv, p.isselected, p.comments, p.timezonecode, p.updateuserid,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS personname,
         p.datecreated, p.dateupdated, COALESCE(p.discount, 0) AS discount, COALESCE(p.importid, 0) AS importid,
         COALESCE(p.primarydeptid, 0) AS deptid, p.primarydeptid, COALESCE(p.logonattempts, 0) AS logonattempts,
         p.isadaccount, p.adsearchvalue, p.globalid,
         (SELECT count(*) FROM dbo.addresses a WHERE a.fkid = p.userid AND a.entitycode = 'Persons')::text AS nbraddresses,
         (SELECT count(*) FROM dbo.personvariables v WHERE v.userid = p.userid)::text AS nbrvariables,
         (SELECT count(*) FROM dbo.notes n WHERE n.fkid = p.userid AND n.entitycode = 'Persons')::text AS nbrnotes,
         (SELECT count(*) FROM dbo.scheduledevents e WHERE e.fkid = p.userid AND e.entitycode = 'Persons')::text AS nbrevents,
         (SELECT count(*) FROM dbo.attachments f WHERE f.fkid = p.userid AND f.entitycode = 'Persons')::text AS nbrfiles
  FROM dbo.persons p
  LEFT JOIN dbo.persons u ON u.userid = p.updateuserid;

-- ViewPersonPriv: the person's rights on a project, with the application code of the project's department subscription
-- (AppCode) and the updating person's name; rights have no area of their own (Area is NULL).
CREATE OR REPLACE VIEW dbo.view_personprivs AS
  SELECT NULL::text AS area, da.appcode, pp.personprivid, pp.userid, pp.projid, pp.entitycode, pp.canread, pp.canadd,
         pp.canupdate, pp.candelete, pp.updateuserid, pp.datecreated, pp.dateupdated, pp.folderid, pp.forumid,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username
  FROM dbo.personprivs pp
  LEFT JOIN dbo.projects p ON p.projid = pp.projid
  LEFT JOIN dbo.deptapps da ON da.deptid = p.deptid
  LEFT JOIN dbo.persons u ON u.userid = pp.updateuserid;
