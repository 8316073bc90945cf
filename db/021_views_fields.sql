-- Views of item lists, custom fields, grid and search fields.

-- ViewList: the entries of the department's item lists (Lists; ListTypeCode names the list), with the names of who
-- opened and last changed them, the project's name, their latest notes and the counts of their files, notes and
-- meetings (kept under the entity code "Lists").
CREATE OR REPLACE VIEW dbo.view_lists AS
  SELECT l.*,
         rtrim(pu.lastname || ', ' || pu.firstname || ' ' || COALESCE(pu.mi, '')) AS username,
         p.projname AS projectname,
         (SELECT string_agg(n.description, E'\n' ORDER BY n.seq, n.notesid) FROM dbo.notes n WHERE n.entitycode = 'Lists' AND n.fkid = l.listid) AS notesdescription,
         (SELECT count(*)::int FROM dbo.attachments c WHERE c.entitycode = 'Lists' AND c.fkid = l.listid) AS nbrfiles,
         (SELECT count(*)::int FROM dbo.notes c WHERE c.entitycode = 'Lists' AND c.fkid = l.listid) AS nbrnotes,
         (SELECT count(*)::int FROM dbo.scheduledevents c JOIN dbo.tasks t ON t.taskid = c.taskid WHERE c.entitycode = 'Lists' AND c.fkid = l.listid AND t.ismeeting = 'Y') AS nbrevents,
         rtrim(pc.lastname || ', ' || pc.firstname || ' ' || COALESCE(pc.mi, '')) AS openedbyname,
         pc.email AS openedbyemail,
         pc.companyname AS openedbycompany
  FROM dbo.lists l
  LEFT JOIN dbo.persons pu ON pu.userid = l.updateuserid
  LEFT JOIN dbo.persons pc ON pc.userid = l.openedby
  LEFT JOIN dbo.projects p ON p.projid = l.projid;
