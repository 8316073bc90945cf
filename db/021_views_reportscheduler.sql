-- Views that the report scheduler (BatchJobs ReportSchedulerJob) reads, in the columns of its View* DbModel.

-- ViewReportScheduler: the report schedules, the entries of a department's item list "Report Scheduler" (list type
-- ReportScheduler; a list type code is unique within the application, so the list of a department that makes it after
-- another gets the code with its DeptId appended, as SetListManagerListTypeCode gives it). The job writes Field8 (last
-- run, "MM/dd/yyyy"), Field10 (error text), Field11 (queue status), Field12 (seconds taken) and Field15 (rerun flag "Y"
-- or "N") back through the list under the same Id; Field1 is the report id, Field2 its parameters ("name=value&..."),
-- Field3 the frequency, Field4 the active flag ("Y"/"N"), Field5 the priority, Field6 and Field7 the addresses of the
-- report and of errors (";" between addresses), Field9 and Field13 the mail's subject and body. AppCode is the list's,
-- RptName the report's and DeptId the department of the entry's project (its group in a list kept per project).
CREATE OR REPLACE VIEW dbo.view_reportscheduler AS
  SELECT l.listid AS id, lm.appcode, pr.deptid, l.field1 AS reportid, r.rptname, l.field2 AS parameters,
         l.field3 AS frequency, l.field8 AS lastrun, l.field15 AS rerun, l.field4 AS active, l.field11 AS status,
         l.field5 AS priority, l.field12 AS timelastruninsec, l.field6 AS emailreportto, l.field7 AS emailerrorsto,
         l.field9 AS emailsubject, l.field13 AS emailbody
  FROM dbo.lists l
  JOIN dbo.listmanager lm ON lm.listmanagerid = l.listmanagerid
  LEFT JOIN dbo.projects pr ON pr.projid = CASE WHEN l.grouptype = 'ProjId' THEN l.groupid ELSE l.projid END
  LEFT JOIN dbo.reports r ON r.rptid::text = l.field1
  WHERE lm.listtypecode IN ('ReportScheduler', 'ReportScheduler' || lm.groupid);
