-- Report template of the report engine's time-in-status report (ReportEngine.Reports.TimeInStatusReport): the defects
-- of one project with the business days each spent in the statuses chosen ("__TimeIn<status code>" fields of the
-- project's BugStatus choice list, "__TimeIn" the total). Like the ad-hoc templates (011_rows_people.sql) a CrView row
-- without a user or department, and the parameters a saved report copies: EntityCode (whose View right it needs, and
-- EntityType 0 of the durations the engine reads) and FormName (the ad-hoc grid whose fields it shows beside them).
INSERT INTO dbo.crview (rptname, rptsource, appcode, ispublic)
SELECT 'Defects Time in Status Report', 'ReportEngine.Reports.TimeInStatusReport', NULL, false
WHERE NOT EXISTS (SELECT 1 FROM dbo.crview c
                  WHERE c.rptname = 'Defects Time in Status Report' AND c.userid IS NULL AND c.deptid IS NULL);

INSERT INTO dbo.crviewitems (crviewid, paramname, paramvalue)
SELECT c.crviewid, p.paramname, p.paramvalue
FROM dbo.crview c
CROSS JOIN (VALUES ('EntityCode', 'Bugs'), ('FormName', 'BugsAdHoc')) AS p(paramname, paramvalue)
WHERE c.rptname = 'Defects Time in Status Report' AND c.userid IS NULL AND c.deptid IS NULL
  AND NOT EXISTS (SELECT 1 FROM dbo.crviewitems i WHERE i.crviewid = c.crviewid AND i.paramname = p.paramname);
