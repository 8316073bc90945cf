-- Jira connector and InternalAPI integrations: the views their repositories read.

-- ViewIntegration (ZALNETIA.Core): an integration instance with the members of its type. Its ServiceURL is the type's when it
-- has one (a SaaS type), else the instance's own URL (where the CrossBrowserTesting live tests go).
CREATE OR REPLACE VIEW dbo.view_integrations AS
  SELECT i.id, i.title, i.typeid, i.deptid, i.userid, i.isactive, i.url, i.login, i.password, i.settings, i.externalurl,
         t.title AS integrationtype, t.description, t.isprivate, t.issaas, COALESCE(t.serviceurl, i.url) AS serviceurl,
         t.settings AS integrationsettings
    FROM dbo.integrations i
    JOIN dbo.integrationtypes t ON t.id = i.typeid;

-- ViewItgLog (ZALNETIA.Core): a connector log row with the connect and linked item it names.
CREATE OR REPLACE VIEW dbo.view_itglogs AS
  SELECT l.id, l.connectid, l.linkeditemid, l.loglevel, l.message, l.datecreated, l.details,
         c.internalprojectid, c.internalentitycode, c.externalproject, c.externalentitycode,
         li.internalid, li.externalid, li.subentitycode
    FROM dbo.itglogs l
    LEFT JOIN dbo.itgconnects c ON c.id = l.connectid
    LEFT JOIN dbo.itglinkeditems li ON li.id = l.linkeditemid;

-- ViewSyncItem (ZALNETIA.Core): a product item and the Jira issue its connect keeps it synchronised with (the item's own link,
-- not those of its comments and attachments), with the issue's address on the connect's instance (as CommonRestService links integration keys).
CREATE OR REPLACE VIEW dbo.view_syncitems AS
  SELECT li.internalid AS id, li.externalid, rtrim(i.url, '/') || '/browse/' || li.externalid AS url,
         c.internalentitycode AS entitycode, c.internalprojectid AS projectid
    FROM dbo.itglinkeditems li
    JOIN dbo.itgconnects c ON c.id = li.connectid
    JOIN dbo.integrations i ON i.id = c.instanceid
   WHERE coalesce(li.subentitycode, '') = '';
