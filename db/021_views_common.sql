-- Views of the parts every item shares: files, notes, linked items, folders and audits (ZALNETIA.Core DbModels View_*), read by
-- the managers of the REST API, InternalAPI and SOAP API. Columns are the models' own; UserName is the updating
-- person's "FirstName LastName" as in 050; entity codes are the names EntityCode.ToString() writes (Bugs, Tests ...).

-- person_name(userid): "FirstName LastName" of a person, NULL when there is none.
CREATE OR REPLACE FUNCTION dbo.person_name(p_UserId integer) RETURNS text
LANGUAGE sql STABLE AS $$
  SELECT NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') FROM dbo.persons u WHERE u.userid = p_UserId
$$;

-- item_title / item_status(entitycode, id): the title and status code of the item an entity code and id name.
CREATE OR REPLACE FUNCTION dbo.item_title(p_EntityCode text, p_Id integer) RETURNS text
LANGUAGE sql STABLE AS $$
  SELECT CASE p_EntityCode
    WHEN 'Bugs' THEN (SELECT title FROM dbo.bugs WHERE bugid = p_Id)
    WHEN 'FunctionalSpecs' THEN (SELECT title FROM dbo.functionalspecs WHERE functspecid = p_Id)
    WHEN 'Tests' THEN (SELECT title FROM dbo.tests WHERE testid = p_Id)
    WHEN 'TestSets' THEN (SELECT title FROM dbo.testsets WHERE testsetid = p_Id)
    WHEN 'Releases' THEN (SELECT title FROM dbo.releases WHERE id = p_Id)
    WHEN 'ProjectTasks' THEN (SELECT title FROM dbo.tasks WHERE taskid = p_Id)
    WHEN 'TestSchedules' THEN (SELECT title FROM dbo.testschedules WHERE id = p_Id)
    WHEN 'TestConfigurations' THEN (SELECT configurationname FROM dbo.testconfigurations WHERE configid = p_Id)
    WHEN 'Folders' THEN (SELECT foldername FROM dbo.folders WHERE folderid = p_Id)
  END
$$;

CREATE OR REPLACE FUNCTION dbo.item_status(p_EntityCode text, p_Id integer) RETURNS text
LANGUAGE sql STABLE AS $$
  SELECT CASE p_EntityCode
    WHEN 'Bugs' THEN (SELECT statuscode FROM dbo.bugs WHERE bugid = p_Id)
    WHEN 'FunctionalSpecs' THEN (SELECT statuscode FROM dbo.functionalspecs WHERE functspecid = p_Id)
    WHEN 'Tests' THEN (SELECT statuscode FROM dbo.tests WHERE testid = p_Id)
    WHEN 'TestSets' THEN (SELECT statuscode FROM dbo.testsets WHERE testsetid = p_Id)
    WHEN 'Releases' THEN (SELECT statuscode FROM dbo.releases WHERE id = p_Id)
    WHEN 'ProjectTasks' THEN (SELECT statuscode FROM dbo.tasks WHERE taskid = p_Id)
    WHEN 'TestRuns' THEN (SELECT statuscode FROM dbo.testruns WHERE testrunid = p_Id)
  END
$$;

-- ViewAttachment: the file row with the updating person's name; files keep no action id (AttachmentsHistory holds
-- their history rows), so ActionId is NULL.
CREATE OR REPLACE VIEW dbo.view_attachments AS
  SELECT a.attachmentid, a.fkid, a.entitycode, a.attachmenttypecode, a.seq, a.filename, a.filenamezipped, a.title,
         a.comments, a.fileformatcode, a.datecreated, a.dateupdated, a.updateuserid, a.isinternaluseonly, a.originalid,
         a.storageid, a.projid, a.deptid, dbo.person_name(a.updateuserid) AS username, NULL::uuid AS actionid
  FROM dbo.attachments a;

-- ViewNote: the note with the updating person's name (the table's ProjectId is the model's ProjId). Edit and delete
-- rights depend on who asks: NotesRepository grants them, the view starts them false.
CREATE OR REPLACE VIEW dbo.view_notes AS
  SELECT n.notesid, n.fkid, n.entitycode, n.notestypecode, n.description, n.seq, n.originalid, n.datecreated,
         n.dateupdated, n.updateuserid, n.actionid, dbo.person_name(n.updateuserid) AS username,
         false AS allowedit, false AS allowdelete, n.projectid AS projid
  FROM dbo.notes n;

-- ViewLinkedItem: every traceability link seen from both of its ends (LinkedItemRepository.Get takes the second of
-- the two rows of a link id), with the title and status of the item at the other end and 'Y'/'N' for IsActive.
CREATE OR REPLACE VIEW dbo.view_linkeditems AS
  SELECT t.linkid, t.projid, t.entitycode1 AS entitycode, t.fkid1 AS fkid, t.entitycode2 AS linkedentitycode,
         t.fkid2 AS linkedfkid, t.linktype, t.dateupdated, dbo.person_name(t.updateuserid) AS username, t.updateuserid,
         dbo.item_status(t.entitycode2, t.fkid2) AS status, dbo.item_title(t.entitycode2, t.fkid2) AS title,
         CASE WHEN t.isactive THEN 'Y' ELSE 'N' END AS isactive, t.owneruserid, t.linkedowneruserid, t.assigneeuserid,
         t.linkedassigneeuserid
  FROM dbo.traceabilitylinks t
  UNION ALL
  SELECT t.linkid, t.projid, t.entitycode2, t.fkid2, t.entitycode1, t.fkid1, t.linktype, t.dateupdated,
         dbo.person_name(t.updateuserid), t.updateuserid, dbo.item_status(t.entitycode1, t.fkid1),
         dbo.item_title(t.entitycode1, t.fkid1), CASE WHEN t.isactive THEN 'Y' ELSE 'N' END, t.linkedowneruserid,
         t.owneruserid, t.linkedassigneeuserid, t.assigneeuserid
  FROM dbo.traceabilitylinks t;

-- ViewFolder: the folder with its full name (the parent's full name, a '/', its own name: SetFolderParentId splits it
-- on the last '/'), a top folder's ParentId as 0, the updating person's and owner's names and its latest note.
-- Folders are kept per project, none company-wide.
CREATE OR REPLACE VIEW dbo.view_folders AS
  SELECT f.folderid, f.foldername, f.description, f.entitycode, f.ispublic, f.isactive, f.isversion,
         'N'::text AS iscompanywide, COALESCE(f.parentid, 0) AS parentid, f.parentname, f.owneruserid, f.deptid,
         f.datecreated, f.dateupdated, f.updateuserid,
         CASE WHEN COALESCE(f.parentname, '') = '' THEN f.foldername ELSE f.parentname || '/' || f.foldername END
           AS fullfoldername,
         dbo.person_name(f.updateuserid) AS username,
         (SELECT n.description FROM dbo.notes n WHERE n.fkid = f.folderid AND n.entitycode = 'Folders'
           ORDER BY n.datecreated DESC, n.notesid DESC LIMIT 1) AS notesdescription,
         f.projid, dbo.person_name(f.owneruserid) AS ownerusername
  FROM dbo.folders f;

-- ViewAudit and ViewAuditsNew: the audit row with the updating person's name.
CREATE OR REPLACE VIEW dbo.view_audits AS
  SELECT a.auditid, a.fkid, a.entitycode, a.projid, a.title, a.oldvalue, a.newvalue, a.updateuserid, a.datecreated,
         dbo.person_name(a.updateuserid) AS username
  FROM dbo.audits a;

CREATE OR REPLACE VIEW dbo.view_auditsnew AS
  SELECT a.auditid, a.fkid, a.entitycode, a.projid, a.title, a.oldvalue, a.newvalue, a.updateuserid, a.datecreated,
         dbo.person_name(a.updateuserid) AS username
  FROM dbo.audits a;

-- ViewFastEditAudit and ViewFastEditAuditsNew: the row a bulk clone, move or copy writes (WriteFastEditAudit), with the
-- updating person's name, the names of its source and destination projects and the full names of their folders.
CREATE OR REPLACE VIEW dbo.view_fasteditaudits AS
  SELECT a.fasteditauditid, a.fasteditfeature, a.entitycode, a.title, a.sourceid, a.destinationid, a.sourceprojid,
         a.destinationprojid, a.updateuserid, a.datecreated, a.sourcefolderid, a.destinationfolderid,
         dbo.person_name(a.updateuserid) AS username,
         (SELECT p.projname FROM dbo.projects p WHERE p.projid = a.sourceprojid) AS sourceproject,
         (SELECT p.projname FROM dbo.projects p WHERE p.projid = a.destinationprojid) AS destinationproject,
         (SELECT f.fullfoldername FROM dbo.view_folders f WHERE f.folderid = a.sourcefolderid) AS sourcefolder,
         (SELECT f.fullfoldername FROM dbo.view_folders f WHERE f.folderid = a.destinationfolderid) AS destinationfolder
  FROM dbo.fasteditaudits a;

CREATE OR REPLACE VIEW dbo.view_fasteditauditsnew AS
  SELECT * FROM dbo.view_fasteditaudits;
