-- Views of the release report (the report engine's AdHocReleaseReport): the linked items it lists under the release.

-- ViewLinkedItemsWithInfo: every traceability link seen from both of its ends (View_LinkedItems), with the title of the
-- item at the other end and the values ReportDataProvider reads from Field3-Field6 for its kind: defects status,
-- priority, assignee; requirements status, owner, assignee; agile tasks status, % complete, assignee; tests status,
-- last run's release, last run's status, assignee; test sets status, last run's release, last run's status.
CREATE OR REPLACE VIEW dbo.view_linkeditemswithinfo AS
  SELECT l.linkid, l.projid, l.entitycode, l.fkid, l.linkedentitycode, l.linkedfkid, l.title,
         NULL::text AS field1, NULL::text AS field2, l.status AS field3,
         CASE l.linkedentitycode
           WHEN 'Bugs' THEN (SELECT b.prioritycode FROM dbo.bugs b WHERE b.bugid = l.linkedfkid)
           WHEN 'FunctionalSpecs' THEN (SELECT dbo.person_name(s.owneruserid) FROM dbo.functionalspecs s WHERE s.functspecid = l.linkedfkid)
           WHEN 'ProjectTasks' THEN (SELECT t.pctcomplete::text FROM dbo.tasks t WHERE t.taskid = l.linkedfkid)
           WHEN 'Tests' THEN (SELECT s.lastrunreleasename FROM dbo.teststats s WHERE s.fkid = l.linkedfkid ORDER BY s.teststatid DESC LIMIT 1)
           WHEN 'TestSets' THEN (SELECT s.lastrunreleasename FROM dbo.testsetstats s WHERE s.fkid = l.linkedfkid ORDER BY s.testsetstatid DESC LIMIT 1)
         END AS field4,
         CASE l.linkedentitycode
           WHEN 'Bugs' THEN (SELECT dbo.person_name(b.assigneeuserid) FROM dbo.bugs b WHERE b.bugid = l.linkedfkid)
           WHEN 'FunctionalSpecs' THEN (SELECT dbo.person_name(s.assigneeuserid) FROM dbo.functionalspecs s WHERE s.functspecid = l.linkedfkid)
           WHEN 'ProjectTasks' THEN (SELECT dbo.person_name(t.assigneeuserid) FROM dbo.tasks t WHERE t.taskid = l.linkedfkid)
           WHEN 'Tests' THEN (SELECT s.lastrunstatus FROM dbo.teststats s WHERE s.fkid = l.linkedfkid ORDER BY s.teststatid DESC LIMIT 1)
           WHEN 'TestSets' THEN (SELECT s.lastrunstatus FROM dbo.testsetstats s WHERE s.fkid = l.linkedfkid ORDER BY s.testsetstatid DESC LIMIT 1)
         END AS field5,
         CASE l.linkedentitycode
           WHEN 'Tests' THEN (SELECT dbo.person_name(t.assigneeuserid) FROM dbo.tests t WHERE t.testid = l.linkedfkid)
         END AS field6
  FROM dbo.view_linkeditems l;
