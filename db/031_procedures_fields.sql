-- Procedures of custom fields, item lists, grid and search fields and recent items, called through the ZALNETIA.Core
-- StoredProcedures wrappers.

-- fields_item_source: where the items of an item type (the entity code's name) are kept: table, key, project column
-- and the column naming who created them. Null for a type with no table of its own.
CREATE OR REPLACE FUNCTION dbo.fields_item_source(p_ItemType text, OUT tbl text, OUT pk text, OUT proj text, OUT creator text)
LANGUAGE sql IMMUTABLE AS $$
  SELECT s.tbl, s.pk, s.proj, s.creator FROM (VALUES
    ('Bugs', 'bugs', 'bugid', 'projectid', 'createuserid'),
    ('FunctionalSpecs', 'functionalspecs', 'functspecid', 'projid', 'openedby'),
    ('Releases', 'releases', 'id', 'projid', 'createuserid'),
    ('Tests', 'tests', 'testid', 'projid', 'createuserid'),
    ('TestSets', 'testsets', 'testsetid', 'projid', 'createuserid'),
    ('TestSchedules', 'testschedules', 'id', 'projid', 'createuserid')
  ) AS s(itemtype, tbl, pk, proj, creator)
  WHERE s.itemtype = p_ItemType
$$;

-- sp_Get_RecentItems: the items of a type that the user last had in hand in the project (those recorded as viewed in
-- RecentItems and those the user added or changed, by the audit trail), newest first, ten at most; Id and Title.
CREATE OR REPLACE FUNCTION dbo.sp_Get_RecentItems(p_ItemType text, p_UserId integer, p_ProjId integer)
RETURNS TABLE (id integer, title text)
LANGUAGE plpgsql STABLE AS $$
DECLARE s record;
BEGIN
  SELECT * INTO s FROM dbo.fields_item_source(p_ItemType);
  IF s.tbl IS NULL THEN RETURN; END IF;
  RETURN QUERY EXECUTE format(
    'SELECT i.%1$I, i.title::text FROM dbo.%2$I i JOIN (SELECT fkid, max(at) AS at FROM ('
    || ' SELECT r.fkid, r.datecreated AS at FROM dbo.recentitems r WHERE r.itemtype = $1 AND r.userid = $2 AND r.projid = $3'
    || ' UNION ALL SELECT a.fkid, a.datecreated FROM dbo.audits a WHERE a.entitycode = $1 AND a.updateuserid = $2 AND a.projid = $3'
    || ') t GROUP BY fkid) r ON r.fkid = i.%1$I WHERE i.%3$I = $3 ORDER BY r.at DESC, i.%1$I DESC LIMIT 10',
    s.pk, s.tbl, s.proj) USING p_ItemType, p_UserId, p_ProjId;
END $$;

-- sp_Get_RecentlyCreatedItems: the items of a type that the user created in the project, newest first, Limit at
-- most; Id and Title.
CREATE OR REPLACE FUNCTION dbo.sp_Get_RecentlyCreatedItems(p_ItemType text, p_UserId integer, p_ProjId integer, p_Limit integer)
RETURNS TABLE (id integer, title text)
LANGUAGE plpgsql STABLE AS $$
DECLARE s record;
BEGIN
  SELECT * INTO s FROM dbo.fields_item_source(p_ItemType);
  IF s.tbl IS NULL THEN RETURN; END IF;
  RETURN QUERY EXECUTE format(
    'SELECT i.%1$I, i.title::text FROM dbo.%2$I i WHERE i.%3$I = $2 AND i.%4$I = $1 ORDER BY i.datecreated DESC, i.%1$I DESC LIMIT $3',
    s.pk, s.tbl, s.proj, s.creator) USING p_UserId, p_ProjId, p_Limit;
END $$;

-- Search by keyword (ralbeRio.Service SearchByKeywordHelper: "SELECT Id FROM SearchPhraseIn...(ProjId, 'EntityCode', 'phrase')"):
-- the ids of the items of the project whose notes, or whose description, hold the phrase (case ignored).
CREATE OR REPLACE FUNCTION dbo.SearchPhraseInNotes(p_ProjId integer, p_EntityCode text, p_Phrase text)
RETURNS TABLE (id integer)
LANGUAGE sql STABLE AS $$
  SELECT DISTINCT n.fkid FROM dbo.notes n
  WHERE n.projectid = p_ProjId AND n.entitycode = p_EntityCode AND strpos(lower(n.description), lower(p_Phrase)) > 0
$$;

CREATE OR REPLACE FUNCTION dbo.SearchPhraseInDescriptions(p_ProjId integer, p_EntityCode text, p_Phrase text)
RETURNS TABLE (id integer)
LANGUAGE plpgsql STABLE AS $$
DECLARE s record;
BEGIN
  SELECT * INTO s FROM dbo.fields_item_source(p_EntityCode);
  IF s.tbl IS NULL THEN RETURN; END IF;
  RETURN QUERY EXECUTE format('SELECT i.%1$I FROM dbo.%2$I i WHERE i.%3$I = $1 AND strpos(lower(i.description), lower($2)) > 0',
    s.pk, s.tbl, s.proj) USING p_ProjId, p_Phrase;
END $$;

-- The defect's own text fields (steps to reproduce, expected and actual results, resolution) holding the phrase.
CREATE OR REPLACE FUNCTION dbo.fields_search_bugs(p_ProjId integer, p_Column text, p_Phrase text)
RETURNS TABLE (id integer)
LANGUAGE plpgsql STABLE AS $$
BEGIN
  RETURN QUERY EXECUTE format('SELECT b.bugid FROM dbo.bugs b WHERE b.projectid = $1 AND strpos(lower(b.%I), lower($2)) > 0', p_Column)
    USING p_ProjId, p_Phrase;
END $$;

CREATE OR REPLACE FUNCTION dbo.SearchPhraseInDefectSteps(p_ProjId integer, p_Phrase text)
RETURNS TABLE (id integer) LANGUAGE sql STABLE AS $$ SELECT * FROM dbo.fields_search_bugs(p_ProjId, 'stepstorepro', p_Phrase) $$;

CREATE OR REPLACE FUNCTION dbo.SearchPhraseInDefectExpectedResults(p_ProjId integer, p_Phrase text)
RETURNS TABLE (id integer) LANGUAGE sql STABLE AS $$ SELECT * FROM dbo.fields_search_bugs(p_ProjId, 'expectedresults', p_Phrase) $$;

CREATE OR REPLACE FUNCTION dbo.SearchPhraseInDefectActualResults(p_ProjId integer, p_Phrase text)
RETURNS TABLE (id integer) LANGUAGE sql STABLE AS $$ SELECT * FROM dbo.fields_search_bugs(p_ProjId, 'actualresults', p_Phrase) $$;

CREATE OR REPLACE FUNCTION dbo.SearchPhraseInDefectResolution(p_ProjId integer, p_Phrase text)
RETURNS TABLE (id integer) LANGUAGE sql STABLE AS $$ SELECT * FROM dbo.fields_search_bugs(p_ProjId, 'resolution', p_Phrase) $$;
