-- Fixed rows that the batch jobs read. TimeZoneOffsetsJob keeps the hour offset (Description) of every "TimeZone"
-- validation row in line with the machine's time zone data, DST included: Description2 holds the system time zone id
-- that TimeZoneInfo.FindSystemTimeZoneById resolves (the tz database ids of this system). The rows are the time zones
-- of the trial signup (011_rows_signup.sql, same codes and offsets); whichever file loads first adds them, and the ids
-- are set on rows that have none.
CREATE TEMP TABLE batch_timezones (code text, hours text, sortorder integer, tzid text) ON COMMIT DROP;
INSERT INTO batch_timezones VALUES
  ('GMT-12 International Date Line West', '-12', 1, 'Etc/GMT+12'),
  ('GMT-11 Midway Island, Samoa', '-11', 2, 'Pacific/Pago_Pago'),
  ('GMT-10 Hawaii', '-10', 3, 'Pacific/Honolulu'),
  ('GMT-09 Alaska', '-9', 4, 'America/Anchorage'),
  ('GMT-08 Pacific (US/Canada)', '-8', 5, 'America/Los_Angeles'),
  ('GMT-07 Mountain (US/Canada)', '-7', 6, 'America/Denver'),
  ('GMT-06 Central (US/Canada)', '-6', 7, 'America/Chicago'),
  ('GMT-05 Eastern (US/Canada)', '-5', 8, 'America/New_York'),
  ('GMT-04 Atlantic (Canada)', '-4', 9, 'America/Halifax'),
  ('GMT-03:30 Newfoundland', '-3.5', 10, 'America/St_Johns'),
  ('GMT-03 Buenos Aires, Brasilia', '-3', 11, 'America/Argentina/Buenos_Aires'),
  ('GMT-02 Mid-Atlantic', '-2', 12, 'Atlantic/South_Georgia'),
  ('GMT-01 Azores, Cape Verde', '-1', 13, 'Atlantic/Azores'),
  ('GMT London, Dublin, Lisbon', '0', 14, 'Europe/London'),
  ('GMT+01 Berlin, Paris, Rome, Madrid', '1', 15, 'Europe/Berlin'),
  ('GMT+02 Athens, Helsinki, Cairo', '2', 16, 'Europe/Athens'),
  ('GMT+03 Moscow, Istanbul, Nairobi', '3', 17, 'Europe/Moscow'),
  ('GMT+04 Dubai, Baku', '4', 18, 'Asia/Dubai'),
  ('GMT+05 Karachi, Tashkent', '5', 19, 'Asia/Karachi'),
  ('GMT+05:30 India', '5.5', 20, 'Asia/Kolkata'),
  ('GMT+06 Dhaka, Almaty', '6', 21, 'Asia/Dhaka'),
  ('GMT+07 Bangkok, Jakarta', '7', 22, 'Asia/Bangkok'),
  ('GMT+08 Beijing, Singapore, Perth', '8', 23, 'Asia/Singapore'),
  ('GMT+09 Tokyo, Seoul', '9', 24, 'Asia/Tokyo'),
  ('GMT+10 Sydney, Melbourne', '10', 25, 'Australia/Sydney'),
  ('GMT+11 Solomon Islands', '11', 26, 'Pacific/Guadalcanal'),
  ('GMT+12 Auckland, Fiji', '12', 27, 'Pacific/Auckland');

INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated,
                             dateupdated, isnonstandard, projid, description2)
SELECT 'ALL', 'TimeZone', z.code, z.hours, z.sortorder, 'Y', 0, now(), now(), 'N', 0, z.tzid
FROM batch_timezones z
WHERE NOT EXISTS (SELECT 1 FROM dbo.validations v
                  WHERE v.appcode = 'ALL' AND v.validationtype = 'TimeZone' AND v.projid = 0 AND v.code = z.code);

UPDATE dbo.validations v
   SET description2 = z.tzid
  FROM batch_timezones z
 WHERE v.appcode = 'ALL' AND v.validationtype = 'TimeZone' AND v.projid = 0 AND v.code = z.code
   AND NULLIF(btrim(v.description2), '') IS NULL;
