-- Database for the back end on PostgreSQL 15 (standing in for SQL Server). Loaded first, before the other db/ files.
-- Conventions (see stubs/ServiceStack.OrmLite):
--   * Objects live in schema dbo; connections use search_path dbo,public, so unqualified names resolve there as in SQL Server.
--   * Names are lower case: write them unquoted (CREATE TABLE dbo.Tests (TestId serial ...)), as the code's SQL does;
--     names that are reserved words are quoted in lower case ("order").
--   * Stored procedures are FUNCTIONS: `dbo.sp_X` with named parameters `@Name` is called as
--       SELECT * FROM dbo.sp_X(p_Name => ...)
--     so each argument is named p_<parameter name>; OUTPUT parameters (e.g. retval) are INOUT arguments; result sets
--     are RETURNS TABLE / SETOF rows with the column names the code's models use.
--   * SQL Server compares text without case; string columns that the code filters on may be citext to keep that.
-- This file: the schema and the T-SQL helper functions that the code's own SQL strings call.

CREATE SCHEMA IF NOT EXISTS dbo;

-- getdate() / getutcdate(): local and UTC time as timestamp without time zone (SQL Server datetime).
CREATE OR REPLACE FUNCTION dbo.getdate() RETURNS timestamp
LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;

CREATE OR REPLACE FUNCTION dbo.getutcdate() RETURNS timestamp
LANGUAGE sql STABLE AS $$ SELECT (now() AT TIME ZONE 'utc') $$;

-- isnull(a, b): b when a is NULL; both arguments are brought to a common type as COALESCE does.
CREATE OR REPLACE FUNCTION dbo.isnull(a anycompatible, b anycompatible) RETURNS anycompatible
LANGUAGE sql IMMUTABLE AS $$ SELECT COALESCE(a, b) $$;

-- len(s): length without trailing blanks, as in SQL Server.
CREATE OR REPLACE FUNCTION dbo.len(s text) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim(s)) $$;

-- text + text: SQL Server string concatenation (NULL if either side is NULL, as there).
CREATE OR REPLACE FUNCTION dbo.text_concat(a text, b text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$ SELECT a || b $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator o JOIN pg_namespace n ON n.oid = o.oprnamespace
                 WHERE n.nspname = 'dbo' AND o.oprname = '+' AND o.oprleft = 'text'::regtype AND o.oprright = 'text'::regtype) THEN
    CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.text_concat);
  END IF;
END $$;

-- scope_identity() (and @@IDENTITY, which the command layer rewrites to it): last value a serial/identity column got
-- in this session, NULL when none did.
CREATE OR REPLACE FUNCTION dbo.scope_identity() RETURNS bigint
LANGUAGE plpgsql VOLATILE AS $$
BEGIN
  RETURN lastval();
EXCEPTION WHEN OTHERS THEN
  RETURN NULL;
END $$;

-- Date parts as SQL Server names them; the command layer passes the part as a string: DATEDIFF(n, a, b) -> datediff('n', a, b).
CREATE OR REPLACE FUNCTION dbo.date_part_unit(part text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower(part)
    WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'year' THEN 'year'
    WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'quarter' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'month' THEN 'month'
    WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'week' THEN 'week'
    WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'day' THEN 'day' WHEN 'dy' THEN 'doy' WHEN 'y' THEN 'doy' WHEN 'dayofyear' THEN 'doy'
    WHEN 'dw' THEN 'dow' WHEN 'weekday' THEN 'dow'
    WHEN 'hh' THEN 'hour' WHEN 'hour' THEN 'hour'
    WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute' WHEN 'minute' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'second' THEN 'second'
    WHEN 'ms' THEN 'millisecond' WHEN 'millisecond' THEN 'millisecond'
    ELSE lower(part) END $$;

-- datediff(part, a, b): number of part boundaries crossed from a to b, as SQL Server counts them.
CREATE OR REPLACE FUNCTION dbo.datediff(part text, a timestamp, b timestamp) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE dbo.date_part_unit(part)
    WHEN 'year' THEN (date_part('year', b) - date_part('year', a))::integer
    WHEN 'quarter' THEN ((date_part('year', b) - date_part('year', a)) * 4 + date_part('quarter', b) - date_part('quarter', a))::integer
    WHEN 'month' THEN ((date_part('year', b) - date_part('year', a)) * 12 + date_part('month', b) - date_part('month', a))::integer
    WHEN 'week' THEN ((b::date - date_part('dow', b)::integer) - (a::date - date_part('dow', a)::integer)) / 7
    WHEN 'day' THEN b::date - a::date
    WHEN 'doy' THEN b::date - a::date
    WHEN 'hour' THEN floor(extract(epoch FROM date_trunc('hour', b)) / 3600 - extract(epoch FROM date_trunc('hour', a)) / 3600)::integer
    WHEN 'minute' THEN floor(extract(epoch FROM date_trunc('minute', b)) / 60 - extract(epoch FROM date_trunc('minute', a)) / 60)::integer
    WHEN 'second' THEN floor(extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a)))::integer
    ELSE floor(extract(epoch FROM (b - a)) * 1000)::integer END $$;

-- dateadd(part, n, d)
CREATE OR REPLACE FUNCTION dbo.dateadd(part text, n double precision, d timestamp) RETURNS timestamp
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE dbo.date_part_unit(part)
    WHEN 'doy' THEN d + make_interval(days => n::integer)
    WHEN 'dow' THEN d + make_interval(days => n::integer)
    WHEN 'quarter' THEN d + make_interval(months => 3 * n::integer)
    WHEN 'millisecond' THEN d + n * interval '1 millisecond'
    ELSE d + n * ('1 ' || dbo.date_part_unit(part))::interval END $$;

-- datepart(part, d); weekday counts 1 (Sunday) .. 7 as SQL Server's default does.
CREATE OR REPLACE FUNCTION dbo.datepart(part text, d timestamp) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE dbo.date_part_unit(part) WHEN 'dow' THEN date_part('dow', d)::integer + 1
    ELSE date_part(dbo.date_part_unit(part), d)::integer END $$;

-- ConvertSeconds(seconds): a duration as h:mm:ss (hours may pass 24), '' for NULL.
CREATE OR REPLACE FUNCTION dbo.ConvertSeconds(seconds numeric) RETURNS varchar
LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN seconds IS NULL THEN ''
    ELSE (floor(abs(seconds) / 3600))::bigint::text || ':' || lpad((floor(abs(seconds) / 60)::bigint % 60)::text, 2, '0')
         || ':' || lpad((floor(abs(seconds))::bigint % 60)::text, 2, '0') END $$;

-- StripHtmlTags(html): the text without its tags, with the common entities decoded.
CREATE OR REPLACE FUNCTION dbo.StripHtmlTags(html text) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
  SELECT replace(replace(replace(replace(replace(regexp_replace(html, '<[^>]*>', '', 'g'),
         '&nbsp;', ' '), '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&amp;', '&') $$;

-- Sorting helpers of the OrmLite stand-in (OrderByNumeric / OrderByDate on custom fields kept as text): the value,
-- or NULL for text that is no number / no date.
CREATE OR REPLACE FUNCTION dbo.try_cast_numeric(v text) RETURNS numeric
LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
  RETURN trim(v)::numeric;
EXCEPTION WHEN OTHERS THEN
  RETURN NULL;
END $$;

CREATE OR REPLACE FUNCTION dbo.try_cast_timestamp(v text) RETURNS timestamp
LANGUAGE plpgsql STABLE AS $$
BEGIN
  RETURN trim(v)::timestamp;
EXCEPTION WHEN OTHERS THEN
  RETURN NULL;
END $$;
