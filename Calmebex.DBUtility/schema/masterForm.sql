-- masterForm：总部/账套主数据库结构，版本 1.0 / 0.94。
-- 由 sqlite3 生成 build/masterForm 及出厂副本 build/data/masterForm（见 Calmebex.DBUtility.csproj）。
-- 出厂时没有 PosZTInfo 记录，首次启动走账套设置（CommonUtils.CheckFisrtTime）。
-- PosVersionData 只有 SubName、SubValue 两列：PayConfigInfoService.WriteAlipayType 按位置插入两个值。
BEGIN;

-- 账套
CREATE TABLE PosZTInfo (
  WebServiceUrl varchar(500),
  ServerDbName varchar(100),
  ServerZTName varchar(100),
  PosDbName varchar(100),
  BranchCode varchar(50),
  PosId int,
  IsUseing int,
  IsSelect int,
  CreateTime datetime,
  IsNewUpdate INT NULL
);

-- 版本信息
CREATE TABLE PosVersionData (
  SubName varchar(100),
  SubValue varchar(100)
);
INSERT INTO PosVersionData (SubName, SubValue) VALUES ('PosVersion', '1.0');
INSERT INTO PosVersionData (SubName, SubValue) VALUES ('PosVersionSuffix', '0.94');
INSERT INTO PosVersionData (SubName, SubValue) VALUES ('PosLiveUpdate', '1.0');
INSERT INTO PosVersionData (SubName, SubValue) VALUES ('posvernum', '1');

-- 系统管理员（密码以 AppUtil.Encrypt 加密保存，出厂密码 123456）
CREATE TABLE operator (
  ID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  fullname varchar(50),
  password varchar(200),
  power text
);
INSERT INTO operator (fullname, password, power) VALUES ('PosMaster', 'KXswSyQaQxk=', '');

-- 数据清理记录
CREATE TABLE posdataclear ( lastcleartime datetime );

-- 代理设置
CREATE TABLE ProxyConfig (
  Address varchar(200),
  Port int,
  UserName varchar(100),
  PassWord varchar(100),
  Domain varchar(100)
);

CREATE TABLE PosBrokenLog ( logid integer primary key autoincrement, logcontent varchar(1000), logtime varchar(30) );

COMMIT;
