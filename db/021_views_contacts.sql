-- Views of contacts (034 DbModels ViewContact), read by the SOAP API (Contacts_*), InternalAPI (contacts for linking)
-- and the batch jobs. The table's columns under the model's names; persons' names as the lists show them
-- ("LastName, FirstName MI"); Nbr* counts the rows that name the contact; the folder's name and flag; escalations from
-- ExtendedAttributes. Contacts have no company of their own in the tables (the classic Contacts.Add drops it too), so
-- CompanyName stays empty.

-- ViewContact over TableContact
CREATE OR REPLACE VIEW dbo.view_contacts AS
  SELECT c.contactid, c.appcode, c.contactperson, NULL::text AS companyname, c.email, c.title, c.workphone, c.homephone,
         c.cellphone, c.otherphone, c.pager, c.fax, c.website, c.contacttype, c.description, c.date1stcontact,
         c.datecallback, c.assigneeuserid, c.owneruserid, c.primaryaddress, c.folderid, c.importid, c.outlookid,
         c.datecreated, c.dateupdated, c.updateuserid,
         rtrim(pu.lastname || ', ' || pu.firstname || ' ' || COALESCE(pu.mi, '')) AS username,
         rtrim(pa.lastname || ', ' || pa.firstname || ' ' || COALESCE(pa.mi, '')) AS assignedtoname,
         rtrim(po.lastname || ', ' || po.firstname || ' ' || COALESCE(po.mi, '')) AS ownername,
         (SELECT string_agg(n.description, E'\n' ORDER BY n.seq, n.notesid) FROM dbo.notes n WHERE n.entitycode = 'Contacts' AND n.fkid = c.contactid) AS notesdescription,
         (SELECT count(*)::int FROM dbo.attachments a WHERE a.entitycode = 'Contacts' AND a.fkid = c.contactid) AS nbrfiles,
         (SELECT count(*)::int FROM dbo.attachments a WHERE a.entitycode = 'Contacts' AND a.fkid = c.contactid AND COALESCE(a.isinternaluseonly, 'N') <> 'Y') AS nbrfilesnotsecured,
         (SELECT count(*)::int FROM dbo.notes n WHERE n.entitycode = 'Contacts' AND n.fkid = c.contactid) AS nbrnotes,
         (SELECT count(*)::int FROM dbo.scheduledevents e JOIN dbo.tasks t ON t.taskid = e.taskid WHERE e.entitycode = 'Contacts' AND e.fkid = c.contactid AND t.ismeeting = 'Y') AS nbrevents,
         (SELECT count(*)::int FROM dbo.addresses d WHERE d.entitycode = 'Contacts' AND d.fkid = c.contactid) AS nbraddresses,
         f.foldername, f.isactive AS folderisactive,
         COALESCE(ea.nbrescalations, 0) AS nbrescalations,
         COALESCE(ea.datelastescalated, c.datelastescalated) AS datelastescalated,
         COALESCE(ea.lastescalationruleid, c.lastescalationruleid) AS lastescalationruleid,
         COALESCE(er.title, '') AS lastescalationrule,
         c.projid, c.status
  FROM dbo.contacts c
  LEFT JOIN dbo.persons pu ON pu.userid = c.updateuserid
  LEFT JOIN dbo.persons pa ON pa.userid = c.assigneeuserid
  LEFT JOIN dbo.persons po ON po.userid = c.owneruserid
  LEFT JOIN dbo.folders f ON f.folderid = c.folderid
  LEFT JOIN dbo.extendedattributes ea ON ea.entitycode = 'Contacts' AND ea.fkid = c.contactid
  LEFT JOIN dbo.escalationrules er ON er.ruleid = COALESCE(ea.lastescalationruleid, c.lastescalationruleid);
