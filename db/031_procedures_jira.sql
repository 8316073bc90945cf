-- Jira connector: the procedures it calls.

-- The connector's database queue (ZALNETIA.Core StoredProcedures.DbQueueAndLogIn, evsaRio ProcessingInfoDbHolder): one queue per key, first in first out.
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

-- A connect's last synchronisation time (ZALNETIA.Core ConnectRepository.UpdateLastSyncTime).
CREATE OR REPLACE FUNCTION dbo.sp_itgConnect_UpdateLastSyncTime(p_ConnectId uuid) RETURNS void AS $$
  UPDATE dbo.itgconnects SET lastsynctime = now() WHERE id = p_ConnectId;
$$ LANGUAGE sql;

-- The bulk synchronisation running into the product (incoming) or out to Jira (outgoing): its id and type, and when
-- it began; a null id ends it. Each side is written alone so that one never overwrites the other.
CREATE OR REPLACE FUNCTION dbo.sp_itgConnect_UpdateIncomingSyncData(p_ConnectId uuid, p_IncomingSyncId uuid, p_IncomingSyncType integer)
RETURNS void AS $$
  UPDATE dbo.itgconnects SET incomingsyncid = p_IncomingSyncId, incomingsynctype = p_IncomingSyncType,
         incomingsyncdate = CASE WHEN p_IncomingSyncId IS NULL THEN NULL ELSE dbo.getdate() END
   WHERE id = p_ConnectId;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION dbo.sp_itgConnect_UpdateOutgoingSyncData(p_ConnectId uuid, p_OutgoingSyncId uuid, p_OutgoingSyncType integer,
  INOUT p_retval integer DEFAULT 0) AS $$
BEGIN
  UPDATE dbo.itgconnects SET outgoingsyncid = p_OutgoingSyncId, outgoingsynctype = p_OutgoingSyncType,
         outgoingsyncdate = CASE WHEN p_OutgoingSyncId IS NULL THEN NULL ELSE dbo.getdate() END
   WHERE id = p_ConnectId;
  GET DIAGNOSTICS p_retval = ROW_COUNT;
END;
$$ LANGUAGE plpgsql;
