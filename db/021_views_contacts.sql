-- Views of contacts (ZALNETIA.Core DbModels ViewContact), read by the SOAP API (Contacts_*), InternalAPI (contacts for linking)
-- and the batch jobs. The table's columns under the model's names; persons' names as the lists show them
-- ("LastName, FirstName MI"); Nbr* counts the rows that name the contact; the folder's name and flag; escalations from
-- ExtendedAttributes; custom values 1-10 from the table, 11-90 from CustomFieldValues. Contacts have no company of their
-- own in the tables (the classic Contacts.Add drops it too), so CompanyName stays empty.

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
         c.projid, c.status,
         c.custom1, c.custom2, c.custom3, c.custom4, c.custom5, c.custom6, c.custom7, c.custom8, c.custom9, c.custom10,
         cfv.custom11, cfv.custom12, cfv.custom13, cfv.custom14, cfv.custom15, cfv.custom16, cfv.custom17, cfv.custom18, cfv.custom19, cfv.custom20, cfv.custom21, cfv.custom22, cfv.custom23, cfv.custom24, cfv.custom25, cfv.custom26, cfv.custom27, cfv.custom28, cfv.custom29, cfv.custom30, cfv.custom31, cfv.custom32, cfv.custom33, cfv.custom34, cfv.custom35, cfv.custom36, cfv.custom37, cfv.custom38, cfv.custom39, cfv.custom40, cfv.custom41, cfv.custom42, cfv.custom43, cfv.custom44, cfv.custom45, cfv.custom46, cfv.custom47, cfv.custom48, cfv.custom49, cfv.custom50, cfv.custom51, cfv.custom52, cfv.custom53, cfv.custom54, cfv.custom55, cfv.custom56, cfv.custom57, cfv.custom58, cfv.custom59, cfv.custom60, cfv.custom61, cfv.custom62, cfv.custom63, cfv.custom64, cfv.custom65, cfv.custom66, cfv.custom67, cfv.custom68, cfv.custom69, cfv.custom70, cfv.custom71, cfv.custom72, cfv.custom73, cfv.custom74, cfv.custom75, cfv.custom76, cfv.custom77, cfv.custom78, cfv.custom79, cfv.custom80, cfv.custom81, cfv.custom82, cfv.custom83, cfv.custom84, cfv.custom85, cfv.custom86, cfv.custom87, cfv.custom88, cfv.custom89, cfv.custom90
  FROM dbo.contacts c
  LEFT JOIN dbo.persons pu ON pu.userid = c.updateuserid
  LEFT JOIN dbo.persons pa ON pa.userid = c.assigneeuserid
  LEFT JOIN dbo.persons po ON po.userid = c.owneruserid
  LEFT JOIN dbo.folders f ON f.folderid = c.folderid
  LEFT JOIN dbo.extendedattributes ea ON ea.entitycode = 'Contacts' AND ea.fkid = c.contactid
  LEFT JOIN dbo.escalationrules er ON er.ruleid = COALESCE(ea.lastescalationruleid, c.lastescalationruleid)
  LEFT JOIN dbo.customfieldvalues cfv ON cfv.entitycode = 'Contacts' AND cfv.fkid = c.contactid;
