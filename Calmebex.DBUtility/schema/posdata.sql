-- posdata.s3db：前台（收银机）数据库结构，版本 1.0 / 0.94。
-- 列取自 009 DAL 的 SQL、004 DownLoadDataHelper 的同步字段表和 011 SQLGenerator 的建表/加列语句。
-- 由 sqlite3 生成 build/posdata.s3db 及出厂副本 build/data/posdata.s3db（见 Calmebex.DBUtility.csproj）。
-- 时间列：由 DAL 以 DateTime.ToString() 拼入 SQL 的（PosClearBill.StartTime/EndTime）用 varchar，其余按 011 的写法。
PRAGMA page_size = 4096;
BEGIN;

-- ===== 销售单据 =====
CREATE TABLE PosSaleBillIndex (
  PosBillNumberID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  billtype int,
  billdate datetime,
  billcode varchar(100),
  SID int,
  BID int,
  KID int,
  POSID int,
  EID int,
  VipCardID int,
  VipCardCode varchar(100),
  TotalQty numeric(24,10),
  Discount numeric(24,10),
  TotalMoney numeric(24,10),
  preferencemoney numeric(24,10),
  TotalInMoney numeric(24,10),
  CashMoney numeric(24,10),
  ChangeMoney numeric(24,10),
  BeforeCent int,
  CurrentCent int,
  Draft int NOT NULL DEFAULT(0),
  BackBillnumberid int,
  PromoRuleId int,
  PromotionMsg varchar(500),
  IsUpLoad int NOT NULL DEFAULT(0),
  BuyBackType INT NULL DEFAULT(-1),
  [guid] VARCHAR (50) NULL,
  premoney numeric(24, 10) NULL DEFAULT(0),
  VipBeforeMoney numeric(24, 10) NULL DEFAULT(0),
  VipCurrentMoney numeric(24, 10) NULL DEFAULT(0),
  billtime datetime,
  SaveInCzMoney numeric(24,10) DEFAULT(0),
  BillDescription varchar(255) NULL,
  CouponCode varchar(200),
  IfCouponDiscount bit DEFAULT(0),
  PromoIDs varchar(200),
  VipCardBname varchar(200)
);

CREATE TABLE PosSaleBill (
  id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  billnumberid int,
  PId int,
  Qty numeric(24,10),
  backqty numeric(24,10) NOT NULL DEFAULT(0),
  retailprice numeric(24,10),
  Discount numeric(24,10),
  tax numeric(24,10),
  price numeric(24,10),
  retailtotal numeric(24,10),
  total numeric(24,10),
  unitID int,
  unitrate numeric(24,10),
  itemid int,
  iscombined int,
  barcode varchar(100),
  isgift int DEFAULT(0),
  billcomment varchar(500),
  PromoType INT NOT NULL DEFAULT(0),
  [guid] VARCHAR (50) NULL,
  saleeid INT NOT NULL DEFAULT(0),
  serial text,
  goodsnumber varchar(100),
  validdate varchar(50),
  producedate varchar(50),
  goodscostprice numeric(24, 10) NOT NULL DEFAULT(0),
  CouponCode varchar(200),
  pricesource varchar(200),
  PromoIDs varchar(200),
  ifserial int DEFAULT(0)
);

CREATE TABLE PosMulAccount (
  billnumberid int,
  billtype int,
  atypeID int,
  Paystyle varchar(100),
  PayDate datetime,
  Rate numeric(24,10),
  Atotal numeric(24,10),
  vipcardID int,
  comment varchar(500),
  yhType INT NOT NULL DEFAULT(-1),
  CouponCode varchar(200) NOT NULL DEFAULT(''),
  VipTotal NUMERIC(24,10) DEFAULT(0),
  CentToMoney NUMERIC(24,10) NOT NULL DEFAULT(0)
);

-- 单据编号种子
CREATE TABLE BillCode_Seed (
  FlowDate varchar(100),
  Seed int,
  IsDiy INT NOT NULL DEFAULT(0),
  FlowNoLen INT
);
CREATE TABLE OtherBillCode_Seed ( BillDate varchar(100), Seed numeric(18,0), BillType int );
CREATE TABLE CouponBillCode_Seed ( CouponBillDate varchar(100) NOT NULL, Seed numeric(18, 0) NOT NULL, FlowNoLen INT );

-- ===== 钱箱、交班、日结 =====
CREATE TABLE PosCashFlow (
  FlowDate datetime,
  CashTotal numeric(24,10) DEFAULT(0)
);
CREATE TABLE PosCashDetail (
  DateTime datetime,
  FlowDate datetime,
  Total numeric(24,10),
  EID int,
  OperatorID int,
  Type int,
  Comment varchar(500)
);
CREATE TABLE PosClearBill (
  ID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  EID int,
  Shift int,
  StartTime varchar(50),
  EndTime varchar(50),
  InMoney numeric(24,10) DEFAULT(0),
  TotalMoney numeric(24,10) DEFAULT(0),
  PreferenceMoney numeric(24,10) DEFAULT(0),
  TotalInMoney numeric(24,10) DEFAULT(0),
  CreditMoney numeric(24,10) DEFAULT(0),
  OutMoney numeric(24,10) DEFAULT(0),
  DifferenceMoney numeric(24,10) DEFAULT(0),
  IsClear int NOT NULL DEFAULT(0),
  saveinczmoney NUMERIC(24,10) DEFAULT(0),
  PreMoney NUMERIC(24,10) DEFAULT(0),
  ChangeMoney NUMERIC(24,10) DEFAULT(0),
  WxPayMoney NUMERIC(24,10) DEFAULT(0),
  AlipayMoney NUMERIC(24,10) DEFAULT(0),
  CashMoney NUMERIC(24,10) DEFAULT(0),
  BankMoney NUMERIC(24,10) DEFAULT(0),
  VipCardMoney NUMERIC(24,10) DEFAULT(0),
  DealBTypeMoney NUMERIC(24,10) DEFAULT(0),
  VipCardChargeMoney NUMERIC(24,10) DEFAULT(0),
  CouponPayMoney NUMERIC(24,10) DEFAULT(0),
  CouponOutMoney NUMERIC(24,10) DEFAULT(0),
  JFPayMoney NUMERIC(24,10) DEFAULT(0),
  AllInPayMoney NUMERIC(24,10) DEFAULT(0),
  CustomPay1Money NUMERIC(24,10) DEFAULT(0),
  CustomPay2Money NUMERIC(24,10) DEFAULT(0)
);
CREATE TABLE DayBanalces (
  ID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  OfDay datetime
);

-- ===== 寄存 =====
CREATE TABLE DepositBillIndex (
  DepositBillID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  PosBillnumberID int,
  DepositBillTime VARCHAR(50),
  PickUpBillTime VARCHAR(50),
  SaleTime VARCHAR(50),
  BillCode VARCHAR(50),
  billqty NUMERIC(24,10),
  SID int,
  BID int,
  EID int,
  KID int,
  PosID int,
  IsUpLoad INT DEFAULT (0),
  DepositPerson VARCHAR(200),
  PickUpPerson VARCHAR(200),
  [guid] VARCHAR(50)
);
CREATE TABLE DepositBillDetail (
  ID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  BillnumberID int,
  PosBillDetailID int,
  DepositBillID int,
  PID VARCHAR(50),
  UnitID VARCHAR(50),
  BaseUnitId VARCHAR(50),
  UnitRate NUMERIC(24,10),
  total NUMERIC(24,10),
  price NUMERIC(24,10),
  saleqty NUMERIC(24,10),
  depositedqty NUMERIC(24,10),
  depositqty NUMERIC(24,10),
  pickupqty NUMERIC(24,10),
  pickedupqty NUMERIC(24,10),
  depositprice NUMERIC(24,10),
  remainqty NUMERIC(24,10),
  pickupprice NUMERIC(24,10),
  unpickupqty NUMERIC(24,10),
  unpickupmoney NUMERIC(24,10),
  [guid] VARCHAR (50)
);

-- ===== 优惠券 =====
CREATE TABLE Coupon_BillIndex_Pos (
  BillnumberId INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  billdate varchar(100),
  BillTime varchar(100),
  billcode varchar(100),
  billtype int,
  bid varchar(50),
  kid varchar(50),
  comment varchar(255),
  totalinmoney numeric(24,10),
  ChangeMoney numeric(24,10),
  PrefrenceMoney numeric(24,10),
  PreMoney numeric(24,10),
  eid int,
  posid int
);
CREATE TABLE Coupon_OutBill_Pos (
  id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  BillnumberId numeric(18,0),
  qty numeric(24,10),
  price numeric(24,10),
  total numeric(24,10),
  outdate varchar(50),
  invalidDate varchar(50),
  comment varchar(255),
  CouponValue numeric(24,10),
  Discount numeric(24,10),
  CouponType int,
  CouponCode varchar(200),
  InvalidType int
);
CREATE TABLE Coupon_BackBill_Pos (
  id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  BillnumberId numeric(18,0),
  qty numeric(24,10),
  price numeric(24,10),
  total numeric(24,10),
  comment varchar(255),
  CouponValue numeric(24,10),
  Discount numeric(24,10),
  CouponType int,
  CouponCode varchar(200),
  InvalidType int
);
CREATE TABLE CouponBillMutAccount_Pos (
  id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
  BillnumberId numeric(18,0),
  StyleName varchar(100),
  Money numeric(24,10),
  PayStyle int,
  ATypeID int
);

-- ===== 会员卡充值 =====
CREATE TABLE vipchargeindex (
  billnumberid integer primary key autoincrement,
  VipCardCode Varchar(100),
  chargemoney numeric(24,10),
  CheckOutMoney numeric(24,10),
  PreMoney numeric(24,10),
  prefrenceMoney numeric(24,10),
  billdate datetime,
  billtime datetime,
  EID int,
  ChangeMoney NUMERIC(24,10)
);
CREATE TABLE vipchargemulaccount (
  id int,
  billnumberid int,
  PayStyle int,
  StyleName varchar(100),
  Money numeric,
  ATypeID int
);
CREATE TABLE VipCardRechargeRecord (
  PayStyle int,
  ChargeMoney NUMERIC(24,10),
  CheckOutMoney NUMERIC(24,10),
  PreMoney NUMERIC(24,10),
  VipCardCode varchar(50),
  eid int,
  ChargeTime datetime
);

-- ===== 下传的基础资料 =====
CREATE TABLE Ptype (
  Pid int,
  UserCode varchar(100),
  Name varchar(100),
  PyCode varchar(100),
  EntryCode varchar(100),
  Standard varchar(100),
  tax numeric(24,10),
  customitemid int,
  customitemfrom int,
  customitemname varchar(100),
  deleted int DEFAULT(0),
  recprice numeric(24,10),
  baseUnitId int,
  ifusegoodsnum bit,
  ifserial bit,
  isscaleweight bit,
  scaleweighttype int,
  fullname varchar(100),
  iscombinationproduct int,
  parentfullname varchar(500),
  parentpycode varchar(200),
  type varchar(200),
  isservice int,
  comment varchar(500),
  SaleUnitId int,
  typeid varchar(50),
  plucode int
);
CREATE TABLE PType_Units_Ext (
  PID int,
  UnitsID int,
  UnitsName varchar(50),
  Rate numeric(24,10),
  RateType int,
  EntryCode varchar(100),
  IsDefaultUnit int
);
CREATE TABLE Ptype_Price (
  Pid int,
  PreSalePrice1 numeric(24,10),
  PreSalePrice2 numeric(24,10),
  PreSalePrice3 numeric(24,10),
  PreSalePrice4 numeric(24,10),
  PreSalePrice5 numeric(24,10),
  PreSalePrice6 numeric(24,10),
  PreSalePrice7 numeric(24,10),
  PreSalePrice8 numeric(24,10),
  PreSalePrice9 numeric(24,10),
  PreSalePrice10 numeric(24,10),
  RetailPrice numeric(24,10),
  TopSalePrice numeric(24,10),
  LowSalePrice numeric(24,10),
  recamgstypebuyprice NUMERIC(24,10) DEFAULT(0),
  UnitID INT DEFAULT(0)
);
CREATE TABLE Ptype_STypePrice (
  Pid int,
  PreSalePrice1 numeric(24,10),
  PreSalePrice2 numeric(24,10),
  PreSalePrice3 numeric(24,10),
  PreSalePrice4 numeric(24,10),
  PreSalePrice5 numeric(24,10),
  PreSalePrice6 numeric(24,10),
  PreSalePrice7 numeric(24,10),
  PreSalePrice8 numeric(24,10),
  PreSalePrice9 numeric(24,10),
  PreSalePrice10 numeric(24,10),
  RetailPrice numeric(24,10),
  TopSalePrice numeric(24,10),
  LowSalePrice numeric(24,10),
  RecPrice NUMERIC(24,10) DEFAULT(0),
  UnitID INT DEFAULT(0)
);
CREATE INDEX ptypeSy on PType_STypePrice (PID);
CREATE TABLE PType_EntryCode ( ptypeid varchar(100), EntryCode VARCHAR(100), UnitsID INT );
CREATE TABLE PType_EntryCode_Ext ( ptypeid varchar(50), EntryCode VARCHAR(200), IsDefaultEntryCode bit NULL );
CREATE TABLE PType_Units_EntryCode_Ext ( ptypeid varchar(50), EntryCode VARCHAR(200), UnitsID INT, IsDefaultEntryCode bit NULL );
CREATE TABLE PType_Picture ( pid int, imgfilename varchar(100), updatetime datetime not null );
CREATE TABLE PosAdvertisment_picture ( imgfilename varchar(100), updatetime datetime not null );
CREATE TABLE GoodsStocks ( PTypeID VARCHAR(50), KTypeID VARCHAR(50), PID INT, KID INT, avgcostprice NUMERIC(24,10) );
CREATE TABLE CustomReferenceValue ( id int, itemsid int, ReferenId int, Fullname varchar(200) );
CREATE TABLE xw_SelfData ( id int, UserCode varchar(50), FullName varchar(100), DataTypeId int, PyCode varchar(50) );
CREATE TABLE xw_SelfDataType ( id int, Name varchar(100) );
CREATE TABLE WeighBeamConfig (
  RecogniseAmount int,
  RecogniseCode int,
  CodingAmount int,
  PriceAmount int,
  WeightAmount int,
  XiaoYanAmount int
);
CREATE TABLE POSPtypeShortCutConfig ( id int, pid int, shortcut varchar(100) );

-- 门店、往来单位、人员
CREATE TABLE Stock ( KTypeID VARCHAR(100), KID INT, UserCode VARCHAR(100), FullName VARCHAR(100), STypeID VARCHAR(100), SID INT );
CREATE TABLE BType ( bid int, usercode varchar(100), fullname varchar(100), btypeid varchar(100) );
CREATE TABLE PosLoginUser (
  eid int,
  UserCode varchar(50) COLLATE NOCASE,
  fullname varchar(50),
  password varchar(100),
  etypeid varchar(50),
  lim text,
  MaxPre numeric(24, 10) NULL DEFAULT(0),
  saleminvalue numeric(24, 10) NULL DEFAULT(0)
);
CREATE TABLE PosSaleEmployee ( EID INT NULL, Etypeid varchar(50) NULL, FullName varchar(50) NULL, UserCode varchar(50) NULL COLLATE NOCASE );

-- 账户、币种、系统参数
CREATE TABLE Ac_Items (
  Nid int,
  UserCode varchar(50),
  FullName varchar(100),
  Name varchar(100),
  CreateBank varchar(100),
  BankType varchar(50),
  IsBank int,
  TypeName varchar(50)
);
CREATE TABLE Ac_Currency ( CId int, UserCode varchar(50), FullName varchar(50), Rate numeric(24,10), BasisType int );
CREATE TABLE Sysdata (
  SubNo int,
  SubName varchar(100),
  SubValue varchar(500),
  SubComment varchar(500),
  Version varchar(50)
);
CREATE TABLE DigitConfiguration ( ItemId int, ItemName varchar(20), DisplayName varchar(20), DecimalDigit int, NumberFormat int );
CREATE TABLE POSPayType (
  ID INT,
  UserCode varchar(200),
  FullName varchar(200),
  Priority INT,
  Shortcutkey varchar(200),
  AtypeProject varchar(200),
  IsDown INT
);
CREATE TABLE PosColumnConfig ( ID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, ETypeID varchar(50), PosID INT, ColumnName VARCHAR(200) NOT NULL, Display int );
CREATE TABLE PosFlowNoConfig ( id int identity(1,1), poscode varchar(200), isdiy int, FlowNoLen int, splitsign varchar(10), FlowNoStartVal int );
CREATE TABLE PosFlowNoPrefix ( id int identity(1,1), FlowNoConfigID varchar(200), PrefixCode int, PrefixType int, PrefixLen int, PrefixVal varchar(20), IsEnabled int );
CREATE TABLE PosMonthEndConfig ( posid int, year int, month int, enddate datetime, endtime datetime );
CREATE TABLE PayConfigInfo (
  ID INT NOT NULL,
  PID varchar(100) NOT NULL,
  APPID varchar(100) NOT NULL,
  PayType INT NOT NULL,
  keyword varchar(5000) NOT NULL,
  encrymode varchar(100),
  privatekey varchar(5000),
  publickey varchar(5000),
  DJTD INT NULL DEFAULT(-1),
  OrgId varchar(500) NULL DEFAULT(''),
  PosNo varchar(500) NULL DEFAULT(''),
  TUSN varchar(100) NULL DEFAULT('')
);
CREATE TABLE sysgonggao ( title varchar(50), content varchar(5000), sendtime datetime, FullName varchar(5000) );

-- 本机设置：下传的 PosConfigInfo 与本地维护的 PosComSysdata
CREATE TABLE PosConfigInfo (
  ID int,
  UserCode varchar(50),
  FullName varchar(100),
  KUserCode varchar(50),
  KFullName varchar(100),
  SUserCode varchar(50),
  SFullName varchar(100),
  StypePriceType int,
  CompanyName varchar(200),
  CompanyTel varchar(50),
  SID int,
  BID int,
  KID int,
  BankCardID int,
  CashID int,
  VIPMoneyID int,
  bfullname varchar(200) default(''),
  PassType INT NULL DEFAULT(0),
  PermitSaleEmployee INT NULL DEFAULT(0),
  canclezeroway INT NULL DEFAULT(0),
  canclezerotype INT NULL DEFAULT(0),
  lowlowestsaleprice INT NULL DEFAULT(0),
  lowlastbuyprice INT NULL DEFAULT(0),
  highhighestsaleprice INT NULL DEFAULT(0),
  codesearchway INT NULL DEFAULT(0),
  stockqueryrange INT NULL DEFAULT(0),
  permitmakevipcard INT NULL DEFAULT(0),
  permitvipcardrecharge INT NULL DEFAULT(0),
  permitshowbatchno int default(0),
  permitshowbatchtime int default(0),
  permitsavenonnumber int default(0),
  frequencysecond INT NOT NULL DEFAULT(1),
  displayptypepic INT NOT NULL DEFAULT(0),
  displayadvpic INT NOT NULL DEFAULT(0),
  rememberemployee INT NOT NULL DEFAULT(0),
  autopromotions INT NOT NULL DEFAULT(0),
  posnotposting INT NOT NULL DEFAULT(0),
  enablemultipleaccounts INT NOT NULL DEFAULT(0),
  enablebtype INT NOT NULL DEFAULT(0),
  alipayid INT,
  allinpayid INT,
  wxpayid INT,
  pycode VARCHAR(200),
  samegoodsumqty INT NOT NULL DEFAULT(0),
  pricebillindexid numeric(18,0) NOT NULL DEFAULT(0),
  enablemonthend INT,
  allowtransfergoods INT,
  autozeroui numeric(18,0) NOT NULL DEFAULT(0),
  ForeFroegroundStock INT NOT NULL DEFAULT(0),
  vippriceset VARCHAR(20),
  weightpriceset VARCHAR(20),
  barcodetype INT NOT NULL DEFAULT(0),
  prepricenum INT DEFAULT(11),
  CouponMoneyID INT DEFAULT(78),
  JFPayId INT DEFAULT(0),
  serialptypejs INT DEFAULT(0),
  lowavgcostprice INT NULL DEFAULT(0),
  custompay1 INT NULL DEFAULT(0),
  custompay2 INT NULL DEFAULT(0)
);
CREATE TABLE PosComSysdata (
  PromptMoney numeric(24,10),
  MAXHangBillCount int,
  ForceInOutMoney int,
  AllowModifyQty int,
  IfLogBill int,
  IfLogCash int,
  PromptDelayDays int,
  HideDayBalanceTotal int DEFAULT(0),
  NotShowClearposMoney int DEFAULT(0),
  AllowTransferGoods NUMERIC(24,10) DEFAULT(0),
  PtypeCount INT DEFAULT(50),
  showyuandan Bit DEFAULT(0),
  IsOpenBox Bit DEFAULT(0),
  IfAutoClear INT DEFAULT(0),
  ForceScanCode INT DEFAULT(1),
  UseScoreNotScore INT DEFAULT(0),
  InputCardPassword INT DEFAULT(0),
  DefaultPrint int DEFAULT 1
);
-- 出厂的常规设置（一行；NormalConfigForm 读出并保存，PosComSysdataCache 读取）
INSERT INTO PosComSysdata (PromptMoney, MAXHangBillCount, ForceInOutMoney, AllowModifyQty, IfLogBill, IfLogCash, PromptDelayDays,
  HideDayBalanceTotal, NotShowClearposMoney, AllowTransferGoods, PtypeCount, showyuandan, IsOpenBox, IfAutoClear, ForceScanCode,
  UseScoreNotScore, InputCardPassword, DefaultPrint)
VALUES (1000, 5, 0, 1, 0, 0, 15, 0, 0, 1, 50, 0, 0, 0, 1, 0, 0, 1);
-- 本机外设设置（会员卡读卡器、电子秤串口、条码输入方式），由 CommonUtilsService 按名称存取
CREATE TABLE PosLocalConfig ( ConfigName varchar(50) PRIMARY KEY NOT NULL, ConfigValue int );

-- ===== 价格规则、促销规则 =====
CREATE TABLE PriceBillIndex (
  ID int,
  UserCode varchar(50),
  FullName varchar(100),
  CID int,
  IsFreePrice int,
  IsUnitPrice int,
  IsDiscount int,
  IsRate int
);
CREATE TABLE PriceDetail (
  ID int,
  PriceBillIndexID int,
  Pid int,
  FreeID int,
  IsCombined int,
  UnitId int,
  PriceStyle int,
  Price numeric(24,10),
  Discount numeric(24,10),
  DiscountPrice numeric(24,10),
  BeforeRetailPrice numeric(24,10),
  Tax numeric(24,10),
  TaxPrice numeric(24,10),
  IsPriceControl int
);
CREATE TABLE PriceRule (
  ID int,
  UserCode varchar(50),
  FullName varchar(100),
  PriceBillIndexID int,
  VipConfig int,
  EConfig int,
  StartDate datetime,
  EndDate datetime,
  StartTime varchar(20),
  EndTime varchar(20),
  PriceDay varchar(50),
  bid int,
  VipEnable int,
  BtypeEnable int,
  VBEnable int
);
CREATE TABLE PriceRule_Detail_VipConfig ( PriceRuleID int, VipTypeID int, StartCardNum varchar(50), EndCardNum varchar(50) );
CREATE TABLE PriceRule_Detail_EConfig ( PriceRuleID int, Eid int );
CREATE TABLE PriceRulePriority ( ID int, PriceRuleID int, Sid int, SortID int );
CREATE TABLE PromoRule (
  ID int,
  BillCode varchar(50),
  FullName varchar(100),
  PromoStylePtype int,
  PromoStyleDiscount int,
  VipConfig int,
  EConfig int,
  PConfig int,
  CalculateStyle int,
  BindType int,
  ReachCondition int,
  AccumulatedProfits int,
  DoubleDiscount int,
  StartDate datetime,
  EndDate datetime,
  StartTime varchar(20),
  EndTime varchar(20),
  PriceDay varchar(50),
  GiftsType int,
  PromoType int,
  PriceMonthDay int,
  PriceMonthWeek varchar(10),
  PriceMonthWeekType int
);
CREATE TABLE PromoRule_Detail_EConfig ( ID int, PromoRuleID int, Eid int );
CREATE TABLE PromoRule_Detail_PConfig ( ID int, PromoRuleID int, Pid int );
CREATE TABLE PromoRule_Detail_VipConfig ( ID int, PromoRuleID int, VipTypeID int );
CREATE TABLE PromoRule_Detail_PromotConfig (
  ID int,
  PromoRuleID int,
  PromoStylePtype int,
  PromoStyleDiscount int,
  BuyTotal numeric(24,10),
  BuyQty numeric(24,10),
  DisCount numeric(24,10),
  Pid int,
  Qty numeric(24,10),
  OtherTotal numeric(24,10),
  GiftTypeID int,
  CardTypeID int,
  Bindpid int,
  indatesnum int
);

-- ===== 电子秤 =====
CREATE TABLE ElectronicScaleType ( TypeID int identity(1,1), usercode varchar(25), fullname varchar(100), comment varchar(256) );
CREATE TABLE ElectronicScaleInterfaceConfig (
  id int identity(1,1),
  interfacecode varchar(25),
  interfacename varchar(50),
  ElectronicScaleTypeID int,
  EntryCodeFormatID int,
  SendPrice varchar(25),
  QtyDigitLenth int,
  MoneyDigitLenth int,
  SendCode int,
  SendName int,
  Comment varchar(256),
  createdate datetime,
  updateTime datetime,
  ETypeID varchar(50),
  UpdateE varchar(50)
);
CREATE TABLE ElectronicScaleIndex ( interfaceid int, comment varchar(256), issend bit, createdate datetime, lastsenddate datetime, lastupdate datetime );
CREATE TABLE ElectronicScalePtype ( interfaceid int, pid int, price numeric(24,10), PriceType varchar(50), Comment varchar(256), plucode int, UnitsName VARCHAR (50) NULL );
CREATE TABLE ElectronicScaleIpAddress ( interfaceid int, ipaddress varchar(16), Comment varchar(256) );

COMMIT;
