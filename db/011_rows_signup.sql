-- Fixed rows of the trial signup: the time zones a person may have (the "TimeZone" validation list of every
-- application, AppCode 'ALL', project 0). Code is what a person stores and GET /api/v1/trial/timezones lists;
-- Description is its offset from GMT in hours, which DateTimeFormattedHelper.GetTzCodeOffset reads.
INSERT INTO dbo.validations (appcode, validationtype, code, description, sortorder, isactive, updateuserid, datecreated,
                             dateupdated, isnonstandard, projid)
SELECT 'ALL', 'TimeZone', z.code, z.hours, z.sortorder, 'Y', 0, now(), now(), 'N', 0
FROM (VALUES
  ('GMT-12 International Date Line West', '-12', 1),
  ('GMT-11 Midway Island, Samoa', '-11', 2),
  ('GMT-10 Hawaii', '-10', 3),
  ('GMT-09 Alaska', '-9', 4),
  ('GMT-08 Pacific (US/Canada)', '-8', 5),
  ('GMT-07 Mountain (US/Canada)', '-7', 6),
  ('GMT-06 Central (US/Canada)', '-6', 7),
  ('GMT-05 Eastern (US/Canada)', '-5', 8),
  ('GMT-04 Atlantic (Canada)', '-4', 9),
  ('GMT-03:30 Newfoundland', '-3.5', 10),
  ('GMT-03 Buenos Aires, Brasilia', '-3', 11),
  ('GMT-02 Mid-Atlantic', '-2', 12),
  ('GMT-01 Azores, Cape Verde', '-1', 13),
  ('GMT London, Dublin, Lisbon', '0', 14),
  ('GMT+01 Berlin, Paris, Rome, Madrid', '1', 15),
  ('GMT+02 Athens, Helsinki, Cairo', '2', 16),
  ('GMT+03 Moscow, Istanbul, Nairobi', '3', 17),
  ('GMT+04 Dubai, Baku', '4', 18),
  ('GMT+05 Karachi, Tashkent', '5', 19),
  ('GMT+05:30 India', '5.5', 20),
  ('GMT+06 Dhaka, Almaty', '6', 21),
  ('GMT+07 Bangkok, Jakarta', '7', 22),
  ('GMT+08 Beijing, Singapore, Perth', '8', 23),
  ('GMT+09 Tokyo, Seoul', '9', 24),
  ('GMT+10 Sydney, Melbourne', '10', 25),
  ('GMT+11 Solomon Islands', '11', 26),
  ('GMT+12 Auckland, Fiji', '12', 27)
) AS z(code, hours, sortorder)
WHERE NOT EXISTS (SELECT 1 FROM dbo.validations v
                  WHERE v.appcode = 'ALL' AND v.validationtype = 'TimeZone' AND v.projid = 0 AND v.code = z.code);
