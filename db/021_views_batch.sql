-- Views that the batch jobs (BatchJobs, run by ConsoleRunner / SoltaVo through Bootstrapper.JobBootstrapper) read, in the
-- columns of their View* DbModels (ZALNETIA.Core Repository/Entity/DbModels). Names of persons are "FirstName LastName" as in
-- the other views; UserName is the name of the person who last updated the row.

-- ViewPersonTask: a reminder a person set on a task; Person is that person's name, ReminderFreq the reminder's
-- "units duration" (e.g. "15 Minutes").
CREATE OR REPLACE VIEW dbo.view_persontasks AS
  SELECT pt.persontaskid, pt.projid, pt.userid, pt.taskid, pt.datereminder, pt.datereminderservertime, pt.reminderunits,
         pt.reminderduration, pt.isnotified, pt.updateuserid, pt.datecreated, pt.dateupdated,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS person,
         NULLIF(btrim(concat_ws(' ', pt.reminderunits, pt.reminderduration)), '') AS reminderfreq
  FROM dbo.persontasks pt
  LEFT JOIN dbo.persons p ON p.userid = pt.userid
  LEFT JOIN dbo.persons u ON u.userid = pt.updateuserid;

-- ViewTaskReminder (TaskRemindersJob): the reminders that are due and not yet sent, one row per task, person and
-- application the task's department subscribes to; the job sends each and marks the person's reminder notified.
CREATE OR REPLACE VIEW dbo.view_taskreminders AS
  SELECT pt.taskid, pt.isnotified, da.appcode, pt.userid, p.email
  FROM dbo.persontasks pt
  JOIN dbo.tasks t ON t.taskid = pt.taskid
  JOIN dbo.projects pr ON pr.projid = t.projid
  JOIN dbo.deptapps da ON da.deptid = pr.deptid
  JOIN dbo.persons p ON p.userid = pt.userid
  WHERE COALESCE(pt.isnotified, 'N') <> 'Y'
    AND pt.datereminderservertime <= dbo.getdate()
    AND NULLIF(btrim(p.email), '') IS NOT NULL;

-- ViewDbLog (the log the jobs and programs write through IDbLogManager; RemoveOldData purges it): the entry with
-- the names of its user and project.
CREATE OR REPLACE VIEW dbo.view_dblogs AS
  SELECT l.userid, l.appcode, l.projid, l.severitycode, l.errsource, l.errnumber, l.description, l.datecreated,
         l.dblogid AS id, l.version,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username, pr.projname
  FROM dbo.dblogs l
  LEFT JOIN dbo.persons u ON u.userid = l.userid
  LEFT JOIN dbo.projects pr ON pr.projid = l.projid;

-- ViewEmailBatch (SendEmailBatchesJob, DeleteOldEmailBatches, RemoveOldData): the batch with its submitter's name.
CREATE OR REPLACE VIEW dbo.view_emailbatches AS
  SELECT b.emailbatchid, b.statuscode, b.datesubmitted, b.datesent, b.formname, b.nbrrecipients, b.sendtofilter,
         b.sendtofiltersql, b.emailsendfrom, b.emailsubject, b.emailsentto, b.emailbody, b.deptid, b.datecreated,
         b.dateupdated, b.updateuserid, b.emailtype, b.scheduledsenddate,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username
  FROM dbo.emailbatches b
  LEFT JOIN dbo.persons u ON u.userid = b.updateuserid;

-- ViewAlertsByUserProj (DailyWeeklySummaryReports through AlertsLoader): each alert a person subscribed to, with
-- the person's addresses and the subscription of the department to the alert's application (trial, billing, dates).
CREATE OR REPLACE VIEW dbo.view_alerts_byuserproj AS
  SELECT a.appcode, da.isbillingexempt, da.ccnbr, da.ccexpiredate, da.datesubbegin, da.datesubend, a.userid, p.email,
         p.email2, NULLIF(btrim(concat_ws(' ', p.firstname, p.lastname)), '') AS fullname, a.deptid, a.projid, a.title,
         a.isemail, a.isfax, a.isinbox, a.entitycode, a.eventrule, a.alertid, a.colname, a.onupdatevalue, a.alertmessage,
         a.listtypecode, NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username
  FROM dbo.alerts a
  JOIN dbo.persons p ON p.userid = a.userid
  JOIN dbo.deptapps da ON da.deptid = a.deptid AND da.appcode = a.appcode
  LEFT JOIN dbo.persons u ON u.userid = a.updateuserid;

-- ViewBaseAlert (ZALNETIA.Core AlertRepository reads a subscription back through it): the alert with its updater's name; it
-- belongs to its department (GroupType "DeptId", as SetAlertFields sets it), EntityName is its entity code and a
-- subscription of project 0 is one for all projects.
CREATE OR REPLACE VIEW dbo.view_basealerts AS
  SELECT a.alertid, a.appcode, a.userid, a.entitycode, a.title, a.description, a.eventrule, a.colname, a.onupdatevalue,
         a.alertmessage, a.listtypecode, a.deptid, a.updateuserid,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username, a.isemail, a.isinbox, a.isfax,
         a.datecreated, a.dateupdated, 'DeptId'::text AS grouptype, a.deptid AS groupid, a.entitycode AS entityname,
         (a.projid = 0) AS isemailforallprojects, a.projid
  FROM dbo.alerts a
  LEFT JOIN dbo.persons u ON u.userid = a.updateuserid;

-- ViewEscalationRule (EscalationRulesExecutorJob): the rule with the names of its updater, its owner (the person who
-- made it) and its e-mail template.
CREATE OR REPLACE VIEW dbo.view_escalationrules AS
  SELECT r.ruleid, r.projid, r.entitycode, r.title, r.isactive, r.applyorder, r.status, r.duration, r.durationunits,
         r.filterid, r.templateid, r.emailsubject, r.fromname, r.notifyemails, r.description, r.createuserid,
         r.datecreated, r.updateuserid, r.dateupdated,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username,
         NULLIF(btrim(concat_ws(' ', o.firstname, o.lastname)), '') AS ownername, t.templatename
  FROM dbo.escalationrules r
  LEFT JOIN dbo.persons u ON u.userid = r.updateuserid
  LEFT JOIN dbo.persons o ON o.userid = r.createuserid
  LEFT JOIN dbo.emailtemplates t ON t.emailtemplateid = r.templateid;

-- ViewEscalationRuleAction: a field change a rule makes, with its rule's project, entity and title.
CREATE OR REPLACE VIEW dbo.view_escalationruleactions AS
  SELECT a.actionid, a.ruleid, a.fieldname, a.value, a.updateuserid, a.dateupdated,
         NULLIF(btrim(concat_ws(' ', u.firstname, u.lastname)), '') AS username, r.projid, r.entitycode,
         r.title AS ruletitle
  FROM dbo.escalationruleactions a
  JOIN dbo.escalationrules r ON r.ruleid = a.ruleid
  LEFT JOIN dbo.persons u ON u.userid = a.updateuserid;
