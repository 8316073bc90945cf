-- Jira connector: the procedures it calls.

-- The connector's database queue (034 StoredProcedures.54, 056 ProcessingInfoDbHolder): one queue per key, first in first out.
CREATE OR REPLACE FUNCTION dbo.sp_itgDbQueue_Enqueue(p_QueueKey text, p_Content text) RETURNS void AS $$
  INSERT INTO dbo.itgdbqueue (id, queuekey, content, dateadded) VALUES (gen_random_uuid(), p_QueueKey, p_Content, clock_timestamp());
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION dbo.sp_itgDbQueue_Dequeue(p_QueueKey text, INOUT p_retval text DEFAULT NULL) AS $$
DECLARE v_id uuid;
BEGIN
  SELECT id, content INTO v_id, p_retval FROM dbo.itgdbqueue WHERE queuekey = p_QueueKey
   ORDER BY dateadded, id LIMIT 1 FOR UPDATE SKIP LOCKED;
  IF v_id IS NOT NULL THEN
    DELETE FROM dbo.itgdbqueue WHERE id = v_id;
  END IF;
END;
$$ LANGUAGE plpgsql;

CREATE OR REPLACE FUNCTION dbo.sp_itgDbQueue_Peek(p_QueueKey text, INOUT p_retval text DEFAULT NULL) AS $$
BEGIN
  SELECT content INTO p_retval FROM dbo.itgdbqueue WHERE queuekey = p_QueueKey ORDER BY dateadded, id LIMIT 1;
END;
$$ LANGUAGE plpgsql;

CREATE OR REPLACE FUNCTION dbo.sp_itgDbQueue_Clear(p_QueueKey text) RETURNS void AS $$
  DELETE FROM dbo.itgdbqueue WHERE queuekey = p_QueueKey;
$$ LANGUAGE sql;
