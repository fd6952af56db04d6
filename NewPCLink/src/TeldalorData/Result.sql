-- Schema and seed rows of <exe dir>\TeldalorData\Result.teldalor_sql, the program's SQLite database.
-- TeldalorData.targets runs this file with sqlite3 when the database file is absent.
-- It is at DBVersion 19, the last step of DataBase.UpDate, so UpDate has nothing to migrate.
-- Declared types decide the .NET type System.Data.SQLite returns, which the code converts from:
--   nvarchar(n) -> String, int -> Int32, integer -> Int64, float -> Double, decimal -> Decimal,
--   bit -> Boolean, BLOB -> byte[].
-- Codes: dates 'yyyy.MM.dd', times 'HH:mm:ss', flags '1'/'0', units one character
-- (0 mg/dL, 1 mmol/L, 2 umol/L, 3 g/dL, 4 %, 5 mmHg, 6 kPa, 9 degC, A degF, B kg, C lb),
-- MeterType 0 MP, 1 BP, 2 IRT, 3 SpO2, 4 BW; Para1Type upper-case hex.
BEGIN;

-- ===================== settings (one row each) =====================
-- Target ranges here are meter values (SysDefineClass converts them): glucose/CHOL/TG mg/dL,
-- KT mmol/L x30, UA mg/dL x10, Lac mg/dL, Hb g/dL x10, BW kg x10, IRT degC x10.
-- Spec*: input limits of the target-range page, also sent to the meter;
-- suffix 0 = mg/dL (g/dL for Hb), 1 = mmol/L, 2 = umol/L.
CREATE TABLE SysDefine (
  DBVersion int DEFAULT 19, DefaultLangNo int DEFAULT 1, MaxUser int DEFAULT 5,
  IsSupportBolus nvarchar(1) DEFAULT '1', IsManualImport nvarchar(1) DEFAULT '1',
  IsOnlineUpdate nvarchar(1) DEFAULT '0', IsUploadCloud nvarchar(1) DEFAULT '0',
  S_ClearRecord nvarchar(1) DEFAULT '0', IsShowRefValue nvarchar(1) DEFAULT '1',
  IsShowRoom nvarchar(1) DEFAULT '0', IsShowSurface nvarchar(1) DEFAULT '1',
  ConnectOrder nvarchar(10) DEFAULT '012',   -- search order: 0 BLE, 1 HID, 2 serial
  BLEPrefix nvarchar(200) DEFAULT '',        -- ';'-separated name parts; empty = every device
  ParasOrder nvarchar(60) DEFAULT 'A01A02A03A04A05A06A07B01B04B03B02',
  DailyOrder nvarchar(30) DEFAULT 'D01D02D03D04',
  IsShowBG nvarchar(1) DEFAULT '1', IsShowKT nvarchar(1) DEFAULT '1', IsShowCHOL nvarchar(1) DEFAULT '1',
  IsShowTG nvarchar(1) DEFAULT '1', IsShowUA nvarchar(1) DEFAULT '1', IsShowLac nvarchar(1) DEFAULT '1',
  IsShowHb nvarchar(1) DEFAULT '1', IsShowHDL nvarchar(1) DEFAULT '0', IsShowLDL nvarchar(1) DEFAULT '0',
  IsShowBP nvarchar(1) DEFAULT '1', IsShowIRT nvarchar(1) DEFAULT '1', IsShowBW nvarchar(1) DEFAULT '1',
  IsShowSPO2 nvarchar(1) DEFAULT '1',
  IsCarbs nvarchar(1) DEFAULT '1', IsExercise nvarchar(1) DEFAULT '1', IsMedication nvarchar(1) DEFAULT '1',
  IsInjection nvarchar(1) DEFAULT '1', IsHbA1c nvarchar(1) DEFAULT '1',
  QD_ShowBG nvarchar(1) DEFAULT '1', QD_ShowKT nvarchar(1) DEFAULT '0', QD_ShowCHOL nvarchar(1) DEFAULT '0',
  QD_ShowTG nvarchar(1) DEFAULT '0', QD_ShowUA nvarchar(1) DEFAULT '0', QD_ShowLAC nvarchar(1) DEFAULT '0',
  QD_ShowHb nvarchar(1) DEFAULT '0', QD_ShowA1C nvarchar(1) DEFAULT '1', QD_ShowCarbs nvarchar(1) DEFAULT '1',
  QD_ShowExercise nvarchar(1) DEFAULT '1', QD_ShowMedication nvarchar(1) DEFAULT '1',
  QD_ShowInjection nvarchar(1) DEFAULT '1', QD_DatePeriod int DEFAULT 0,
  S_BG_Unit nvarchar(1) DEFAULT '0', S_KT_Unit nvarchar(1) DEFAULT '1', S_Lac_Unit nvarchar(1) DEFAULT '1',
  S_UA_Unit nvarchar(1) DEFAULT '0', S_CHOL_Unit nvarchar(1) DEFAULT '0', S_HCT_Unit nvarchar(1) DEFAULT '4',
  S_TG_Unit nvarchar(1) DEFAULT '0', S_Hb_Unit nvarchar(1) DEFAULT '3', S_HDL_Unit nvarchar(1) DEFAULT '0',
  S_LDL_Unit nvarchar(1) DEFAULT '0', S_Height_Unit nvarchar(1) DEFAULT '0', S_Weight_Unit nvarchar(1) DEFAULT '0',
  S_BP_Unit nvarchar(1) DEFAULT '5', S_IRT_Unit nvarchar(1) DEFAULT '9', S_WS_Unit nvarchar(1) DEFAULT 'B',
  TG_BGGen_Lo integer DEFAULT 70, TG_BGGen_Hi integer DEFAULT 180,
  TG_BGAC_Lo integer DEFAULT 70, TG_BGAC_Hi integer DEFAULT 130,
  TG_BGPC_Lo integer DEFAULT 70, TG_BGPC_Hi integer DEFAULT 180,
  TG_BGExercise_Lo integer DEFAULT 70, TG_BGExercise_Hi integer DEFAULT 180,
  TG_BGFasting_Lo integer DEFAULT 70, TG_BGFasting_Hi integer DEFAULT 130,
  TG_BGBedTime_Lo integer DEFAULT 70, TG_BGBedTime_Hi integer DEFAULT 180,
  TG_BGCarbs_Lo integer DEFAULT 70, TG_BGCarbs_Hi integer DEFAULT 130,
  TG_BGInsulin_Lo integer DEFAULT 70, TG_BGInsulin_Hi integer DEFAULT 130,
  TG_KT_Lo float DEFAULT 0, TG_KT_Hi float DEFAULT 18,
  TG_CHOL_Lo integer DEFAULT 100, TG_CHOL_Hi integer DEFAULT 200,
  TG_UA_Lo float DEFAULT 30, TG_UA_Hi float DEFAULT 70,
  TG_Lac_Lo float DEFAULT 2.7024, TG_Lac_Hi float DEFAULT 21.6192,
  TG_TG_Lo decimal DEFAULT 50, TG_TG_Hi decimal DEFAULT 150,
  TG_Hb_Lo integer DEFAULT 140, TG_Hb_Hi integer DEFAULT 180,
  TG_Hb_Lo_F integer DEFAULT 120, TG_Hb_Hi_F integer DEFAULT 160,
  TG_SYS_Lo integer DEFAULT 80, TG_SYS_Hi integer DEFAULT 120,
  TG_DIA_Lo integer DEFAULT 60, TG_DIA_Hi integer DEFAULT 90,
  TG_PR_Lo integer DEFAULT 60, TG_PR_Hi integer DEFAULT 100,
  TG_O2_Lo integer DEFAULT 95,
  TG_IRT_Lo integer DEFAULT 361, TG_IRT_Hi integer DEFAULT 372,
  TG_IRT_Ear_Lo integer DEFAULT 358, TG_IRT_Ear_Hi integer DEFAULT 380,
  TG_IRT_Children_Lo integer DEFAULT 363, TG_IRT_Children_Hi integer DEFAULT 372,
  TG_BW_Lo integer DEFAULT 400, TG_BW_Hi integer DEFAULT 800,
  TG_BMI_Lo integer DEFAULT 19, TG_BMI_Hi integer DEFAULT 24,
  SpecGlucoseLow0 int DEFAULT 20, SpecGlucoseHigh0 int DEFAULT 600,
  SpecGlucoseLow1 float DEFAULT 1.1, SpecGlucoseHigh1 float DEFAULT 33.3,
  SpecKetoneLow0 float DEFAULT 0, SpecKetoneHigh0 float DEFAULT 80,
  SpecKetoneLow1 float DEFAULT 0, SpecKetoneHigh1 float DEFAULT 8,
  SpecCHOLLow0 int DEFAULT 100, SpecCHOLHigh0 int DEFAULT 400,
  SpecCHOLLow1 float DEFAULT 2.6, SpecCHOLHigh1 float DEFAULT 10.3,
  SpecUALow0 float DEFAULT 3, SpecUAHigh0 float DEFAULT 20,
  SpecUALow2 int DEFAULT 179, SpecUAHigh2 int DEFAULT 1190,
  SpecTGLow0 float DEFAULT 50, SpecTGHigh0 float DEFAULT 500,
  SpecTGLow1 float DEFAULT 0.56, SpecTGHigh1 float DEFAULT 5.65,
  SpecLACLow1 float DEFAULT 0.3, SpecLACHigh1 float DEFAULT 22,
  SpecHbLow0 float DEFAULT 6.8, SpecHbHigh0 float DEFAULT 24.0,
  SpecHbLow1 float DEFAULT 4.22, SpecHbHigh1 float DEFAULT 14.89
);

CREATE TABLE SoftwareSetting (
  DateFormat nvarchar(1) DEFAULT '0',    -- 0 MM/DD/YYYY, 1 DD/MM/YYYY
  TimeFormat nvarchar(1) DEFAULT '0',    -- 0 24 h, 1 12 h
  LangNo int DEFAULT 1,                  -- Lang.LangNo
  ShowQC nvarchar(1) DEFAULT '0',
  IsShowCE nvarchar(1) DEFAULT '1', CE_Manu nvarchar(200), CE_ECREP nvarchar(200),
  EnableTeleHealth nvarchar(1) DEFAULT '0',
  IsShowUK nvarchar(1) DEFAULT '0', UK_REP nvarchar(200)
);

-- LangNo = ST_Display.LanguageEnum; LangID a neutral culture; LangOrder dense 1..n (ST_Display places by it)
CREATE TABLE Lang (LangNo int PRIMARY KEY, LangID nvarchar(10), LangOrder int);

-- MeterID: project number, or project number + sub-model letter (Meter_Connect.checkSupport)
CREATE TABLE SupportMeter (MeterID nvarchar(10) PRIMARY KEY, MeterName nvarchar(50), UserNum integer DEFAULT 1);

CREATE TABLE CloudURL(URLName nvarchar(50), URL nvarchar(200), URLOrder int );

CREATE TABLE MsgDefine (MsgNo int PRIMARY KEY, Msg nvarchar(500), reserveDay int DEFAULT 0);

-- DataType '0': a row of the table, else the remark
CREATE TABLE ReferenceValue (
  LangNo int, MeterType nvarchar(1), Para1Type nvarchar(2), IsLite nvarchar(1) DEFAULT '0',
  DataType nvarchar(1) DEFAULT '0', Title nvarchar(100), Content nvarchar(500)
);

-- ===================== per user =====================
-- UserProfile_add leaves out TG_BGCarbs_*, TG_BGInsulin_* and IsSyncTime: their DEFAULTs fill them.
-- Targets: *_1 mmol/L (BG, CHOL, TG, Hb), kPa (Sys, Dia), lb x10 (BW), degF x10 (Irt); *_2 umol/L;
-- the others mg/dL or display units, BW kg x10, Irt degC x10.
CREATE TABLE UserProfile (
  UserNo INTEGER PRIMARY KEY AUTOINCREMENT,
  UserID nvarchar(50), Birthday nvarchar(10), Gender nvarchar(1) DEFAULT '2',
  Height float, Weight float, HeightUnit nvarchar(1) DEFAULT '0', WeightUnit nvarchar(1) DEFAULT '0',
  IsClearMeterRec nvarchar(1) DEFAULT '0', IsPowerOff nvarchar(1) DEFAULT '0', IsSyncTime nvarchar(1) DEFAULT '1',
  Notes nvarchar(200), IsExistUserPic int DEFAULT 0, UserPicExName nvarchar(10),
  BGUnit nvarchar(1) DEFAULT '0', KTUnit nvarchar(1) DEFAULT '1', CHOLUnit nvarchar(1) DEFAULT '0',
  UAUnit nvarchar(1) DEFAULT '0', LacUnit nvarchar(1) DEFAULT '1', HbUnit nvarchar(1) DEFAULT '3',
  HCTUnit nvarchar(1) DEFAULT '4', TGUnit nvarchar(1) DEFAULT '0', BP_Unit nvarchar(1) DEFAULT '5',
  IRT_Unit nvarchar(1) DEFAULT '9', WS_Unit nvarchar(1) DEFAULT 'B',
  TG_BGGen_Lo integer DEFAULT 70, TG_BGGen_Hi integer DEFAULT 180,
  TG_BGAC_Lo integer DEFAULT 70, TG_BGAC_Hi integer DEFAULT 130,
  TG_BGPC_Lo integer DEFAULT 70, TG_BGPC_Hi integer DEFAULT 180,
  TG_BGExercise_Lo integer DEFAULT 70, TG_BGExercise_Hi integer DEFAULT 180,
  TG_BGFasting_Lo integer DEFAULT 70, TG_BGFasting_Hi integer DEFAULT 130,
  TG_BGBedTime_Lo integer DEFAULT 70, TG_BGBedTime_Hi integer DEFAULT 180,
  TG_BGCarbs_Lo integer DEFAULT 70, TG_BGCarbs_Hi integer DEFAULT 130,
  TG_BGInsulin_Lo integer DEFAULT 70, TG_BGInsulin_Hi integer DEFAULT 130,
  TG_BGGen_Lo_1 decimal DEFAULT 3.9, TG_BGGen_Hi_1 decimal DEFAULT 10.0,
  TG_BGAC_Lo_1 decimal DEFAULT 3.9, TG_BGAC_Hi_1 decimal DEFAULT 7.2,
  TG_BGPC_Lo_1 decimal DEFAULT 3.9, TG_BGPC_Hi_1 decimal DEFAULT 10.0,
  TG_BGExercise_Lo_1 decimal DEFAULT 3.9, TG_BGExercise_Hi_1 decimal DEFAULT 10.0,
  TG_BGFasting_Lo_1 decimal DEFAULT 3.9, TG_BGFasting_Hi_1 decimal DEFAULT 7.2,
  TG_BGBedTime_Lo_1 decimal DEFAULT 3.9, TG_BGBedTime_Hi_1 decimal DEFAULT 10.0,
  TG_BGCarbs_Lo_1 decimal DEFAULT 3.9, TG_BGCarbs_Hi_1 decimal DEFAULT 6.7,
  TG_BGInsulin_Lo_1 decimal DEFAULT 3.9, TG_BGInsulin_Hi_1 decimal DEFAULT 6.7,
  TG_KT_Lo decimal DEFAULT 0, TG_KT_Hi decimal DEFAULT 0.6,
  TG_CHOL_Lo integer DEFAULT 100, TG_CHOL_Hi integer DEFAULT 200,
  TG_CHOL_Lo_1 decimal DEFAULT 2.6, TG_CHOL_Hi_1 decimal DEFAULT 5.2,
  TG_UA_Lo decimal DEFAULT 3.0, TG_UA_Hi decimal DEFAULT 7.0,
  TG_UA_Lo_2 integer DEFAULT 178, TG_UA_Hi_2 integer DEFAULT 416,
  TG_Lac_Lo decimal DEFAULT 0.3, TG_Lac_Hi decimal DEFAULT 2.4,
  TG_TG_Lo decimal DEFAULT 50, TG_TG_Hi decimal DEFAULT 150,
  TG_TG_Lo_1 decimal DEFAULT 0.56, TG_TG_Hi_1 decimal DEFAULT 1.69,
  TG_Hb_Lo decimal DEFAULT 14, TG_Hb_Hi decimal DEFAULT 18,
  TG_Hb_Lo_F decimal DEFAULT 12, TG_Hb_Hi_F decimal DEFAULT 16,
  TG_Hb_Lo_1 decimal DEFAULT 0.87, TG_Hb_Hi_1 decimal DEFAULT 1.12,
  TG_Hb_Lo_1_F decimal DEFAULT 0.74, TG_Hb_Hi_1_F decimal DEFAULT 0.99,
  Sys_Hi integer DEFAULT 120, Sys_Lo integer DEFAULT 90,
  Dia_Hi integer DEFAULT 90, Dia_Lo integer DEFAULT 60,
  PR_Hi integer DEFAULT 100, PR_Lo integer DEFAULT 60,
  SPO2_target integer DEFAULT 95,
  BW_Hi integer DEFAULT 0, BW_Lo integer DEFAULT 0,
  BMI_Hi integer DEFAULT 0, BMI_Lo integer DEFAULT 0,
  Irt_Hi integer DEFAULT 372, Irt_Lo integer DEFAULT 361,
  Irt_Ear_Hi integer DEFAULT 380, Irt_Ear_Lo integer DEFAULT 358,
  Irt_Children_Hi integer DEFAULT 372, Irt_Children_Lo integer DEFAULT 363,
  Sys_Hi_1 decimal DEFAULT 16, Sys_Lo_1 decimal DEFAULT 12,
  Dia_Hi_1 decimal DEFAULT 12, Dia_Lo_1 decimal DEFAULT 8,
  BW_Hi_1 decimal DEFAULT 0, BW_Lo_1 decimal DEFAULT 0,
  Irt_Hi_1 decimal DEFAULT 990, Irt_Lo_1 decimal DEFAULT 970,
  Irt_Ear_Hi_1 decimal DEFAULT 1004, Irt_Ear_Lo_1 decimal DEFAULT 964,
  Irt_Children_Hi_1 decimal DEFAULT 990, Irt_Children_Lo_1 decimal DEFAULT 973,
  B_MaxDose float DEFAULT 0, B_DIA float DEFAULT 0, B_ISF float DEFAULT 0, B_ICR float DEFAULT 0,
  B_BGTarget int DEFAULT 0
);

CREATE TABLE UserQuery (
  UserNo int PRIMARY KEY,
  ShowBG nvarchar(1) DEFAULT '1', ShowKT nvarchar(1) DEFAULT '0', ShowCHOL nvarchar(1) DEFAULT '0',
  ShowTG nvarchar(1) DEFAULT '0', ShowUA nvarchar(1) DEFAULT '0', ShowLAC nvarchar(1) DEFAULT '0',
  ShowHb nvarchar(1) DEFAULT '0', ShowA1C nvarchar(1) DEFAULT '0', ShowCarbs nvarchar(1) DEFAULT '0',
  ShowExercise nvarchar(1) DEFAULT '0', ShowMedication nvarchar(1) DEFAULT '0', ShowInjection nvarchar(1) DEFAULT '0',
  ShowBP nvarchar(1) DEFAULT '1', ShowSPO2 nvarchar(1) DEFAULT '1', ShowBW nvarchar(1) DEFAULT '1',
  ShowIrt nvarchar(1) DEFAULT '1',
  ShowTagGen nvarchar(1) DEFAULT '1', ShowTagAC nvarchar(1) DEFAULT '1', ShowTagPC nvarchar(1) DEFAULT '1',
  ShowTagFasting nvarchar(1) DEFAULT '1', ShowTagExercise nvarchar(1) DEFAULT '1',
  ShowTagBedTime nvarchar(1) DEFAULT '1', ShowTagCarbs nvarchar(1) DEFAULT '0', ShowTagInsulin nvarchar(1) DEFAULT '0',
  DatePeriod int DEFAULT 0, FromDate nvarchar(10), EndDate nvarchar(10)
);

-- ConWay: (int)ConWay_Status as text; ConNote: BLE MAC, HID "VID,PID" or COM number
CREATE TABLE UserConnect (UserNo int PRIMARY KEY, ConWay nvarchar(2), ConNote nvarchar(100));

-- isSupport*: bound as bool and read as "True"/"False", so declared bit
CREATE TABLE MeterMapping (
  meterSN nvarchar(20), UserNo int,
  lastRawByte BLOB DEFAULT X'', lastRawByte2 BLOB DEFAULT X'', lastRawByte3 BLOB DEFAULT X'',
  lastRawByte4 BLOB DEFAULT X'', lastRawByteLong BLOB DEFAULT X'',
  oneRec int, isSupportMPUnit bit, isSupportDTExpression bit, isSupportTargetRange bit,
  mDate nvarchar(10), mTime nvarchar(8), Users nvarchar(30),
  PRIMARY KEY (meterSN, UserNo)
);

-- PCTag has no DEFAULT: NULL means "not changed on the PC" (readers test DBNull).
-- IsUpload is not inserted by the code, so it defaults to '0'.
CREATE TABLE MRecords (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT,
  UserNo int, mDate nvarchar(10), mTime nvarchar(8), MeterType nvarchar(1),
  Para1Type nvarchar(2), Para1Value nvarchar(10), Para2Type nvarchar(2), Para2Value nvarchar(10),
  Para3Type nvarchar(2), Para3Value nvarchar(10),
  MeterTag nvarchar(2), PCTag nvarchar(2), OmitTag nvarchar(1) DEFAULT '0',
  InsulinAmount nvarchar(10), DataFrom nvarchar(1), ValueRange nvarchar(1), LastImport nvarchar(1),
  Notes nvarchar(200), IsUpload nvarchar(1) DEFAULT '0', SN nvarchar(16), MeterUserNo integer
);
CREATE INDEX IX_MRecords_User_Date ON MRecords (UserNo, mDate, mTime);

-- DailyType: 0 HbA1c, 1 carbs, 2 exercise, 3 injection, 4 medicine
CREATE TABLE DailyRecords (
  DRecNo INTEGER PRIMARY KEY AUTOINCREMENT,
  UserNo int, mDate nvarchar(10), mTime nvarchar(8), DailyType nvarchar(1), mValue float,
  InjectType nvarchar(1), MedicationName nvarchar(50), ExerciseMode nvarchar(1), Notes nvarchar(200),
  MedicationType nvarchar(1)
);
CREATE INDEX IX_DailyRecords_User_Date ON DailyRecords (UserNo, mDate, mTime);

-- IsRead is read as Convert.ToBoolean(text), so declared bit
CREATE TABLE MsgRecords (
  AutoID INTEGER PRIMARY KEY AUTOINCREMENT,
  UserNo int, MsgNo int, IsRead bit DEFAULT 0, CreateDate nvarchar(10), CreateTime nvarchar(8),
  Amount int DEFAULT 0, StartDate nvarchar(10), EndDate nvarchar(10)
);

-- Only DataBase.DeleteUser touches it (DELETE FROM [Message] where UserNo = ...)
CREATE TABLE Message (UserNo int);

-- ===================== seed rows =====================
INSERT INTO SysDefine DEFAULT VALUES;

INSERT INTO SoftwareSetting (CE_Manu, CE_ECREP, UK_REP) VALUES (
  'Example Medical Devices Corp. ' || char(13, 10) || '1F, No. 1, Sample Rd., Sample Dist., ' || char(13, 10) ||
  '00000 Sample City, Country ' || char(13, 10) || 'www.manufacturer.example',
  'Sample EC-REP GmbH ' || char(13, 10) || 'Example Str. 1, 00000 Sample Town, Germany',
  'Sample UK Representative Ltd' || char(13, 10) || '1 Example Lane, Sample Town, AB1 2CD, United Kingdom');

INSERT INTO Lang (LangNo, LangID, LangOrder) VALUES
  (1, 'en', 1), (2, 'es', 2), (3, 'sv', 3), (4, 'de', 4), (5, 'fi', 5), (6, 'fr', 6),
  (7, 'sl', 7), (8, 'ro', 8), (9, 'nl', 9), (10, 'tr', 10), (11, 'it', 11);

-- The rows DataBase.UpDate adds, then the glucose meters the serial/HID download can read
-- (004 MeterManager makes a GenBgmMeter for them; 002 does so itself for 4222/4227/4215).
INSERT INTO SupportMeter (MeterID, MeterName, UserNum) VALUES
  ('4125', 'TD-4125', 1), ('4212', 'TD-4212', 1), ('4266', 'TD-4266', 1), ('4215', 'TD-4215', 1),
  ('4153', 'TD-4153', 1), ('1107', 'TD-1107', 1), ('1241', 'TD-1241', 1), ('1242', 'TD-1242', 1),
  ('1261', 'TD-1261', 1), ('3128', 'TD-3128', 4), ('3140', 'TD-3140', 1), ('3400', 'TD-3400', 2),
  ('2555', 'TD-2555', 5), ('8255', 'TD-8255', 1), ('8201', 'TD-8201', 1),
  ('4116', 'TD-4116', 1), ('4117', 'TD-4117', 1), ('4119', 'TD-4119', 1), ('4124', 'TD-4124', 1),
  ('4127', 'TD-4127', 1), ('4129', 'TD-4129', 1), ('4137', 'TD-4137', 1), ('4141', 'TD-4141', 1),
  ('4172', 'TD-4172', 1), ('4183', 'TD-4183', 1), ('4211', 'TD-4211', 1), ('4222', 'TD-4222', 1),
  ('4227', 'TD-4227', 1), ('4230', 'TD-4230', 1), ('4231', 'TD-4231', 1), ('4232', 'TD-4232', 1),
  ('4234', 'TD-4234', 1), ('4235', 'TD-4235', 1), ('4237', 'TD-4237', 1), ('4239', 'TD-4239', 1),
  ('4240', 'TD-4240', 1), ('4241', 'TD-4241', 1), ('4242', 'TD-4242', 1), ('4244', 'TD-4244', 1),
  ('4245', 'TD-4245', 1), ('4247', 'TD-4247', 1), ('4248', 'TD-4248', 1), ('4249', 'TD-4249', 1),
  ('4250', 'TD-4250', 1), ('4251', 'TD-4251', 1), ('4252', 'TD-4252', 1), ('4254', 'TD-4254', 1),
  ('4255', 'TD-4255', 1), ('4256', 'TD-4256', 1), ('4257', 'TD-4257', 1), ('4261', 'TD-4261', 1),
  ('4265', 'TD-4265', 1), ('4267', 'TD-4267', 1), ('4268', 'TD-4268', 1), ('4269', 'TD-4269', 1),
  ('4271', 'TD-4271', 1), ('4272', 'TD-4272', 1), ('4277', 'TD-4277', 1), ('4278', 'TD-4278', 1),
  ('4279', 'TD-4279', 1), ('4280', 'TD-4280', 1), ('4281', 'TD-4281', 1), ('4282', 'TD-4282', 1),
  ('4283', 'TD-4283', 1), ('4285', 'TD-4285', 1), ('4286', 'TD-4286', 1), ('4287', 'TD-4287', 1),
  ('4288', 'TD-4288', 1), ('4289', 'TD-4289', 1);

-- ST_TeleHealth2 looks the names up literally; 'Other' is the URL the user types in (setCloudURL)
INSERT INTO CloudURL (URLName, URL, URLOrder) VALUES
  ('Demo Site', 'http://203.0.113.23/demo/DeliverData/GetGatewayData.aspx', 1),
  ('Other', '', 2);

-- MsgNo 1: the count of glucose readings above 240 mg/dL in a download (Meter_Connect.MsgRecords2DB)
INSERT INTO MsgDefine (MsgNo, Msg, reserveDay) VALUES
  (1, 'Readings above 240 mg/dL were found in the last download.', 30);

-- English reference values (LangNo 1); IsLite '1' rows are listed in the record editor too
INSERT INTO ReferenceValue (LangNo, MeterType, Para1Type, IsLite, DataType, Title, Content) VALUES
  (1, '0', '0', '1', '0', 'Fasting:', '70 - 99 mg/dL (3.9 - 5.5 mmol/L)'),
  (1, '0', '0', '1', '0', '2 hours after a meal:', 'below 140 mg/dL (7.8 mmol/L)'),
  (1, '0', '0', '0', '1', 'Note: ', 'adults without diabetes; follow the targets your doctor sets.'),
  (1, '0', '7', '1', '0', 'Blood ketone:', 'below 0.6 mmol/L'),
  (1, '0', '8', '1', '0', 'Uric acid:', 'men 3.4 - 7.0 mg/dL, women 2.4 - 6.0 mg/dL'),
  (1, '0', '9', '1', '0', 'Total cholesterol:', 'below 200 mg/dL (5.2 mmol/L)'),
  (1, '0', 'B', '1', '0', 'Hemoglobin:', 'men 13.5 - 17.5 g/dL, women 12.0 - 15.5 g/dL'),
  (1, '0', 'C', '1', '0', 'Lactate at rest:', '0.5 - 2.2 mmol/L'),
  (1, '0', 'D', '1', '0', 'Triglycerides:', 'below 150 mg/dL (1.7 mmol/L)'),
  (1, '1', '0', '1', '0', 'Normal:', 'below 120/80 mmHg'),
  (1, '2', '0', '1', '0', 'Normal:', '36.1 - 37.2 degC');

COMMIT;
