-- Procedures of the trial signup: the company, person, address and department membership it adds (and removes on a
-- rollback), and the sample data of the new project. Arguments are named p_<parameter> as the OrmLite stand-in calls them.

-- sp_Add_Companies @CompanyName, @ProjId, @UpdateUserId: adds a company; retval gets the new CompanyId.
CREATE OR REPLACE FUNCTION dbo.sp_Add_Companies(p_CompanyName text, p_ProjId integer, p_UpdateUserId integer,
  INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.companies (companyname, projid, updateuserid, datecreated, dateupdated)
  VALUES (p_CompanyName, NULLIF(p_ProjId, 0), COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate())
  RETURNING companyid INTO p_retval;
END $$;

-- sp_Delete_Companies @CompanyId, @ProjId, @UpdateUserId: deletes the company.
CREATE OR REPLACE FUNCTION dbo.sp_Delete_Companies(p_CompanyId integer, p_ProjId integer, p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.companies WHERE companyid = p_CompanyId;
$$;

-- sp_Add_Persons: adds an active person with the given fields (the password as the code hands it over); retval gets the
-- new UserId. ProjId is not stored on the person.
CREATE OR REPLACE FUNCTION dbo.sp_Add_Persons(p_Password text, p_FirstName text, p_MI text, p_LastName text,
  p_HomePhone text, p_WorkPhone text, p_CellPhone text, p_OtherPhone text, p_Pager text, p_Fax text, p_Title text,
  p_CompanyName text, p_Grouping text, p_SubGrouping text, p_Email text, p_Email2 text, p_WebSite text, p_WebSite2 text,
  p_IsSecurityAdmin text, p_ProjId integer, p_UpdateUserId integer, p_Custom1 text, p_Custom2 text, p_Custom3 text,
  p_Custom4 text, p_Custom5 text, p_Custom6 text, p_Custom7 text, p_Custom8 text, p_Custom9 text, p_Custom10 text,
  p_Newsletters text, p_SpouseName text, p_ContactPerson text, p_DateOfAnniv text, p_Comments text, p_IsSelected text,
  p_TimeZoneCode text, p_PrimaryDeptId integer, p_IsADAccount text, p_ADSearchValue text, p_GlobalID text,
  INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.persons (password, firstname, mi, lastname, homephone, workphone, cellphone, otherphone, pager, fax,
                           title, companyname, grouping, subgrouping, email, email2, website, website2, issecurityadmin,
                           isactive, isloggedon, nbrtimeslogon, custom1, custom2, custom3, custom4, custom5, custom6,
                           custom7, custom8, custom9, custom10, newsletters, spousename, contactperson, dateofanniv,
                           comments, isselected, timezonecode, updateuserid, datecreated, dateupdated, discount, importid,
                           primarydeptid, logonattempts, isadaccount, adsearchvalue, globalid)
  VALUES (p_Password, p_FirstName, p_MI, p_LastName, p_HomePhone, p_WorkPhone, p_CellPhone, p_OtherPhone, p_Pager, p_Fax,
          p_Title, p_CompanyName, p_Grouping, p_SubGrouping, p_Email, p_Email2, p_WebSite, p_WebSite2,
          COALESCE(p_IsSecurityAdmin, 'N'), 'Y', 'N', 0, p_Custom1, p_Custom2, p_Custom3, p_Custom4, p_Custom5, p_Custom6,
          p_Custom7, p_Custom8, p_Custom9, p_Custom10, p_Newsletters, p_SpouseName, p_ContactPerson,
          dbo.try_cast_timestamp(p_DateOfAnniv), p_Comments, p_IsSelected, p_TimeZoneCode, COALESCE(p_UpdateUserId, 0),
          dbo.getdate(), dbo.getdate(), 0, 0, p_PrimaryDeptId, 0, COALESCE(p_IsADAccount, 'N'), p_ADSearchValue,
          p_GlobalID)
  RETURNING userid INTO p_retval;
END $$;

-- sp_Add_PersonAddresses: adds an address of the person, numbered after the person's last one.
CREATE OR REPLACE FUNCTION dbo.sp_Add_PersonAddresses(p_UserId integer, p_AddressTypeCode text, p_Address1 text,
  p_Address2 text, p_Address3 text, p_City text, p_State text, p_PostalCode text, p_Country text, p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO dbo.addresses (fkid, entitycode, seq, addresstypecode, address1, address2, address3, city, state, postalcode,
                             country, datecreated, dateupdated, updateuserid)
  SELECT p_UserId, 'Persons', COALESCE(max(a.seq), 0) + 1, p_AddressTypeCode, p_Address1, p_Address2, p_Address3, p_City,
         p_State, p_PostalCode, p_Country, dbo.getdate(), dbo.getdate(), COALESCE(p_UpdateUserId, 0)
  FROM dbo.addresses a WHERE a.fkid = p_UserId AND a.entitycode = 'Persons';
$$;

-- sp_Add_PersonDepts: makes the person a member of the department (IsAdministrator 'Y'/'N').
CREATE OR REPLACE FUNCTION dbo.sp_Add_PersonDepts(p_UserId integer, p_DeptId integer, p_UpdateUserId integer,
  p_IsAdministrator text)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO dbo.persondepts (userid, deptid, updateuserid, datecreated, dateupdated, isadministrator)
  SELECT p_UserId, p_DeptId, COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), COALESCE(p_IsAdministrator, 'N')
  WHERE NOT EXISTS (SELECT 1 FROM dbo.persondepts d WHERE d.userid = p_UserId AND d.deptid = p_DeptId);
$$;

-- sp_Delete_PersonDepts: ends the person's membership of the department.
CREATE OR REPLACE FUNCTION dbo.sp_Delete_PersonDepts(p_UserId integer, p_DeptId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.persondepts WHERE userid = p_UserId AND deptid = p_DeptId;
$$;

-- sp_Add_DeptApps: subscribes the department to the application (CCExpireDate as the code sends it, yyMMdd); retval gets
-- the new DeptAppId. The card and manager names have no column.
CREATE OR REPLACE FUNCTION dbo.sp_Add_DeptApps(p_DeptId integer, p_AppCode text, p_PayerUserId integer, p_CCNbr text,
  p_CCTypeCode text, p_CCExpireDate text, p_CCName text, p_MgrName text, p_MgrPhone text, p_DateSubBegin timestamp,
  p_DateSubEnd timestamp, p_DateLastBill timestamp, p_LastBillAmt numeric, p_TotalBillAmt numeric, p_MarketingCode text,
  p_FileAttachmentPath text, p_UpdateUserId integer, p_AffiliateId integer, p_PricingPlan text, p_LicenseNbrUsers integer,
  p_SubscriptionPrice numeric, p_ProductType text, p_PromotionCode text, p_ClientId integer, p_DbConnectionString text,
  p_IPAddress text, p_GlobalID text, INOUT p_retval integer DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.deptapps (deptid, appcode, payeruserid, ccnbr, cctypecode, ccexpiredate, mgrphone, datesubbegin,
                            datesubend, datelastbill, lastbillamt, totalbillamt, marketingcode, fileattachmentpath,
                            affiliateid, pricingplan, licensenbrusers, subscriptionprice, updateuserid, datecreated,
                            dateupdated, producttype, promotioncode, clientid, dbconnectionstring, ipaddress, globalid)
  VALUES (p_DeptId, p_AppCode, COALESCE(p_PayerUserId, 0), p_CCNbr, p_CCTypeCode, p_CCExpireDate, p_MgrPhone,
          p_DateSubBegin, p_DateSubEnd, p_DateLastBill, p_LastBillAmt, p_TotalBillAmt, p_MarketingCode,
          p_FileAttachmentPath, p_AffiliateId, p_PricingPlan, COALESCE(p_LicenseNbrUsers, 0),
          COALESCE(p_SubscriptionPrice, 0), COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), p_ProductType,
          p_PromotionCode, p_ClientId, p_DbConnectionString, p_IPAddress, p_GlobalID)
  RETURNING deptappid INTO p_retval;
END $$;

-- sp_Delete_DeptApps: removes the subscription.
CREATE OR REPLACE FUNCTION dbo.sp_Delete_DeptApps(p_DeptAppId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.deptapps WHERE deptappid = p_DeptAppId;
$$;

-- sp_Delete_Depts: removes the department with its memberships and subscriptions.
CREATE OR REPLACE FUNCTION dbo.sp_Delete_Depts(p_DeptId integer, p_ProjId integer, p_UpdateUserId integer)
RETURNS void LANGUAGE sql AS $$
  DELETE FROM dbo.persondepts WHERE deptid = p_DeptId;
  DELETE FROM dbo.deptapps WHERE deptid = p_DeptId;
  DELETE FROM dbo.depts WHERE deptid = p_DeptId;
$$;

-- sp_Add_PersonPrivs: gives the person rights ('Y'/'N') on an entity of a project.
CREATE OR REPLACE FUNCTION dbo.sp_Add_PersonPrivs(p_UserId integer, p_ProjId integer, p_EntityCode text, p_CanRead text,
  p_CanAdd text, p_CanUpdate text, p_CanDelete text, p_UpdateUserId integer, p_FolderId integer, p_ForumId integer)
RETURNS void LANGUAGE sql AS $$
  INSERT INTO dbo.personprivs (userid, projid, entitycode, canread, canadd, canupdate, candelete, updateuserid, datecreated,
                               dateupdated, folderid, forumid)
  VALUES (p_UserId, p_ProjId, p_EntityCode, COALESCE(p_CanRead, 'N'), COALESCE(p_CanAdd, 'N'), COALESCE(p_CanUpdate, 'N'),
          COALESCE(p_CanDelete, 'N'), COALESCE(p_UpdateUserId, 0), dbo.getdate(), dbo.getdate(), p_FolderId, p_ForumId);
$$;

-- sp_Get_SecurityPriviledges: the person's rights on the entities of a project, one row per entity (a right given by any
-- of the entity's rows counts).
CREATE OR REPLACE FUNCTION dbo.sp_Get_SecurityPriviledges(p_UserId integer, p_ProjId integer, p_FullInfo boolean)
RETURNS TABLE (entitycode text, canread text, canadd text, canupdate text, candelete text)
LANGUAGE sql STABLE AS $$
  SELECT pp.entitycode, max(pp.canread), max(pp.canadd), max(pp.canupdate), max(pp.candelete)
  FROM dbo.personprivs pp
  WHERE pp.userid = p_UserId AND pp.projid = p_ProjId AND pp.folderid IS NULL AND pp.forumid IS NULL
  GROUP BY pp.entitycode;
$$;

-- sp_GetEntitySecurityPrivileges: the person's rights on one entity in each project (GetDistinct: each distinct set once).
CREATE OR REPLACE FUNCTION dbo.sp_GetEntitySecurityPrivileges(p_UserId integer, p_EntityCode text, p_GetDistinct boolean)
RETURNS TABLE (entitycode text, canread text, canadd text, canupdate text, candelete text)
LANGUAGE sql STABLE AS $$
  SELECT DISTINCT ON (CASE WHEN p_GetDistinct THEN 0 ELSE pp.personprivid END, pp.canread, pp.canadd, pp.canupdate, pp.candelete)
         pp.entitycode, pp.canread, pp.canadd, pp.canupdate, pp.candelete
  FROM dbo.personprivs pp
  WHERE pp.userid = p_UserId AND pp.entitycode = p_EntityCode;
$$;

-- sp_CreateSampleData: sets up the new trial project for its first user: the department's "Security Administrator" security
-- group with access to the project (the 'PROJECT' right that GetAllowedProjects reads) and every right on its items
-- (their folders, moves between folders and runs too),
-- and the user in that group with its rights on the project. The Projects entity itself gets its read-only right at
-- the first logon (PreparePersonForFirstLogin).
CREATE OR REPLACE FUNCTION dbo.sp_CreateSampleData(p_ProjId integer, p_UserId integer)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE
  v_DeptId integer;
  v_GroupId integer;
BEGIN
  SELECT p.deptid INTO v_DeptId FROM dbo.projects p WHERE p.projid = p_ProjId;
  IF v_DeptId IS NULL OR NOT EXISTS (SELECT 1 FROM dbo.persons WHERE userid = p_UserId) THEN
    RAISE EXCEPTION 'sp_CreateSampleData: unknown project % or user %', p_ProjId, p_UserId;
  END IF;
  INSERT INTO dbo.securitygroups (appcode, deptid, groupname, description, datecreated, dateupdated, updateuserid)
  SELECT (SELECT da.appcode FROM dbo.deptapps da WHERE da.deptid = v_DeptId ORDER BY da.deptappid LIMIT 1), v_DeptId,
         'Security Administrator', 'Every right on the project''s items', dbo.getdate(), dbo.getdate(), p_UserId
  RETURNING securitygroupid INTO v_GroupId;
  INSERT INTO dbo.securitygroupprivs (securitygroupid, entitycode, canread, canadd, canupdate, candelete, datecreated,
                                      dateupdated, updateuserid)
  SELECT v_GroupId, e.code, 'Y', 'Y', 'Y', 'Y', dbo.getdate(), dbo.getdate(), p_UserId
  FROM unnest(ARRAY['PROJECT', 'Workflows', 'Bugs', 'Contacts', 'CustomFields', 'Tests', 'TestSets', 'TestConfigurations', 'TestRuns',
                    'TestSchedules', 'Releases', 'Attachments', 'AutomationHosts', 'TestHosts', 'TestAutomations',
                    'FunctionalSpecs', 'Notes', 'ProjectTasks', 'Folders', 'Filters', 'LinkedItems', 'Linking', 'TestTokens', 'Lists',
                    'ExploratoryTests', 'Bugs-Folders', 'Bugs-MoveEntities', 'FunctionalSpecs-Folders',
                    'FunctionalSpecs-MoveEntities', 'Tests-Folders', 'Tests-MoveEntities', 'TestSets-Folders',
                    'TestSets-MoveEntities', 'Tests-Run', 'TestSets-Run', 'Persons', 'EmailAlerts', 'Traceability', 'Lookups']) AS e(code);
  INSERT INTO dbo.personsecuritygroups (userid, projid, securitygroupid, datecreated, dateupdated, updateuserid)
  VALUES (p_UserId, p_ProjId, v_GroupId, dbo.getdate(), dbo.getdate(), p_UserId);
  INSERT INTO dbo.personprivs (userid, projid, entitycode, canread, canadd, canupdate, candelete, updateuserid, datecreated,
                               dateupdated)
  SELECT p_UserId, p_ProjId, g.entitycode, g.canread, g.canadd, g.canupdate, g.candelete, p_UserId, dbo.getdate(),
         dbo.getdate()
  FROM dbo.securitygroupprivs g WHERE g.securitygroupid = v_GroupId;
END $$;
