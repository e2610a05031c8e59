-- EldaNex database (SQLite, through the OleDb stand-in in stubs/). Access-like column types,
-- which Mono.Data.Sqlite maps back as Jet does; the Access column order is kept where the code
-- reads by position (PaymentStatus, PaymentTracking, BalanceSheet, PAYBATCH).
-- Create a database:  sqlite3 EldaNex.db < db/schema.sql

CREATE TABLE [PaymentStatus] (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12), DebitAccount TEXT(25), CustomerRef TEXT(35),
  ValueDate DATETIME, IssueDate DATETIME, BatchRef TEXT(35), ProductCode TEXT(70), DeliveryMode TEXT(1),
  ChequeNo TEXT(20), PaymentAmount CURRENCY, BeneficiaryName TEXT(100), BenefBank TEXT(3),
  BenefBranch TEXT(4), BenefAccount TEXT(25), PickupStatus TEXT(1), PickupDate DATETIME,
  LastStatus TEXT(1), LastupdateStatus DATETIME, StatusDetail TEXT(255), WhtSerialNo TEXT(20)
);
CREATE INDEX IX_PaymentStatus ON [PaymentStatus] (COMcode, DebitAccount, CustomerRef, ValueDate);

CREATE TABLE [PaymentTracking] (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12), DebitAccount TEXT(25), CustomerRef TEXT(35),
  ValueDate DATETIME, LastStatus TEXT(1), LastupdateStatus DATETIME, StatusDetail TEXT(255),
  IssueDate DATETIME, BatchRef TEXT(35), ProductCode TEXT(70), DeliveryMode TEXT(1), ChequeNo TEXT(20),
  PaymentAmount CURRENCY, BeneficiaryName TEXT(100), BenefBank TEXT(3), BenefBranch TEXT(4),
  BenefAccount TEXT(25), PickupStatus TEXT(1), PickupDate DATETIME, WhtSerialNo TEXT(20)
);
CREATE INDEX IX_PaymentTracking ON [PaymentTracking] (COMcode, DebitAccount, CustomerRef, ValueDate);

CREATE TABLE [BalanceSheet] (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12), DebitAccount TEXT(25), BalanceDate DATETIME,
  PayTotal LONG, PayAmount CURRENCY, BNTTotal LONG, BNTAmount CURRENCY,
  DCPTotal LONG, DCPAmount CURRENCY, MCLTotal LONG, MCLAmount CURRENCY,
  PPTotal LONG, PPAmount CURRENCY, CHQTotal LONG, CHQAmount CURRENCY,
  CHQcTotal LONG, CHQcAmount CURRENCY, CHQmTotal LONG, CHQmAmount CURRENCY,
  CHQpTotal LONG, CHQpAmount CURRENCY, CHQsTotal LONG, CHQsAmount CURRENCY,
  BalanceTotal LONG, BalanceAmount CURRENCY, DeliveryTotal LONG, DeliveryAmount CURRENCY,
  CHQrejectTotal LONG, CHQrejectAmount CURRENCY, TRFfailTotal LONG, TRFfailAmount CURRENCY,
  CountPaidTotal LONG, CountPaidAmount CURRENCY, OnHandTotal LONG, OnHandAmount CURRENCY,
  PaidTotal LONG, PaidAmount CURRENCY, EndingBalanceTotal LONG, EndingBalanceAmount CURRENCY
);
CREATE INDEX IX_BalanceSheet ON [BalanceSheet] (COMcode, DebitAccount, BalanceDate);

CREATE TABLE [COMPANY] (
  ComNo INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12) NOT NULL UNIQUE, COMshtName TEXT(50),
  COMname TEXT(255), COMaddress MEMO, COMzip TEXT(10), COMcountry TEXT(50), COMtax TEXT(20),
  COM1TimeTxn BIT, COMaccLevel BIT, COMlockTxn BIT, COMlogo LONGBINARY, ModifyDate DATETIME
);

CREATE TABLE [COM_ACCOUNT] (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT, ComNo LONG NOT NULL, AccountNo TEXT(25) NOT NULL,
  BankCode TEXT(3), BranchCode TEXT(4), AccountName TEXT(100), CustomerRef TEXT(32),
  SplitTxn BIT, CrtPresent BIT, InvPresent BIT, WhtPresent BIT, TrfCodeScbAccout TEXT(10),
  TrfCodeOthersBank TEXT(10), AccClearingHouse TEXT(10), ChqCodeSameArea TEXT(10),
  ChqCodeOthersArea TEXT(10), CrtDate DATETIME,
  UNIQUE (ComNo, AccountNo)
);
CREATE INDEX IX_COM_ACCOUNT_Bank ON [COM_ACCOUNT] (BankCode, BranchCode, AccountNo);

CREATE TABLE [BC] (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT, ComCode TEXT(12), CHEQUE_No TEXT(20), CHEQUE_Bank TEXT(3),
  CHEQUE_Branch TEXT(4), CHEQUE_Account TEXT(25), CHEQUE_Amt CURRENCY, CHEQUE_Date DATETIME,
  CHEQUE_Status TEXT(5), CHEQUE_Status_Date DATETIME, VOUCHER_REF TEXT(50), DEPOSIT_Bank TEXT(3),
  DEPOSIT_Branch TEXT(4), DEPOSIT_Account TEXT(25), DEBIT_DATE DATETIME, Clearing_Branch TEXT(10),
  PICKUP_Branch TEXT(10), Remark TEXT(255), zMaker TEXT(255), zMakeDate DATETIME, zMakeStatus TEXT(50),
  zAuthorizer TEXT(50), zAuthDate DATETIME, zAuthStatus TEXT(5)
);

CREATE TABLE USERID (
  UserNo INTEGER PRIMARY KEY AUTOINCREMENT, LogOnName TEXT(50) NOT NULL UNIQUE, FirstName TEXT(100),
  LastName TEXT(100), Pwd TEXT(255), Force BIT, Disable BIT, Lock BIT, Busy BIT,
  CountMissing LONG DEFAULT 0, [Description] TEXT(255), DomainUserID TEXT(100),
  SessionTerminal TEXT(100), SessionID TEXT(100), Reserved1 TEXT(100), LastLogDate DATETIME,
  UpdateDate DATETIME
);

CREATE TABLE USERSETUP (
  UserNo LONG PRIMARY KEY,
  Menu01 BIT,
  Menu02 BIT,
  Menu03 BIT,
  Menu04 BIT,
  Menu05 BIT,
  Menu06 BIT,
  Menu07 BIT,
  Menu08 BIT,
  Menu09 BIT,
  Menu10 BIT,
  Menu11 BIT,
  Menu12 BIT,
  Menu13 BIT,
  Menu14 BIT,
  Menu15 BIT,
  Menu16 BIT,
  Menu17 BIT,
  Menu18 BIT,
  Menu19 BIT,
  Menu20 BIT,
  Menu21 BIT,
  Menu22 BIT,
  UpdateDate DATETIME
);

CREATE TABLE COMUSERID (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT, ComNo LONG, UserNo LONG, [Primary] BIT,
  UNIQUE (ComNo, UserNo)
);

CREATE TABLE COMACCOUNTUSERID (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT, ComNo LONG, AccountNo TEXT(25), UserNo LONG,
  UNIQUE (ComNo, AccountNo, UserNo)
);

CREATE TABLE BANKCODE (
  BANK_Code TEXT(3) PRIMARY KEY, BANK_ThaiName TEXT(100), BANK_EngName TEXT(100),
  BANK_ShortName TEXT(20), BANK_AccLength TEXT(50), BANK_AccPosition TEXT(50),
  BANK_BrnPosition TEXT(50), BANK_FixBranchCode TEXT(10), BANK_FillAccDigit LONG,
  BANK_FillAccCharacter TEXT(10), SYSTEM_DATE DATETIME
);

CREATE TABLE PRODUCTSCODE (
  ProductCode TEXT(10) PRIMARY KEY, ProductDetail TEXT(100), ProductType TEXT(10) NOT NULL,
  ProductSameSCB BIT, ProductOtherSCB BIT
);

CREATE TABLE PickupLocation (
  Code TEXT(10) PRIMARY KEY, DescEn TEXT(100), DescTh TEXT(100), ClearingHouse TEXT(10),
  ProductType TEXT(10)
);

CREATE TABLE ExchangeDocs ( Code TEXT(10) PRIMARY KEY, DescEn TEXT(100), DescTh TEXT(100) );

CREATE TABLE PARTNER (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12), PNcode TEXT(20), PNpay_type TEXT(1), PNtax TEXT(20),
  PNtax_type TEXT(5), PNname_th TEXT(100), PNname_en TEXT(100), PNaddress1 TEXT(70), PNaddress2 TEXT(70),
  PNaddress3 TEXT(70), AltWhtName TEXT(100), AltWhtaddress1 TEXT(70), AltWhtaddress2 TEXT(70),
  AltWhtaddress3 TEXT(70), PNemail TEXT(100), PNfax TEXT(50), PNmobile TEXT(50), PNadvice TEXT(1),
  ProductCode TEXT(10), PNbank TEXT(3), PNacc TEXT(25), PNcharge TEXT(5), PNlocation TEXT(10),
  PNdelivery TEXT(1), PNexchangeDocs TEXT(10), Remark TEXT(255),
  zMaker TEXT(50), zMakeDate DATETIME, zMakeStatus TEXT(1), zAuthorizer TEXT(50), zAuthDate DATETIME, zAuthStatus TEXT(1),
  UNIQUE (COMcode, PNcode)
);

CREATE TABLE PARTNERAccLevel (
  RecNo INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12), AccountNo TEXT(25), PNcode TEXT(20), PNpay_type TEXT(1), PNtax TEXT(20),
  PNtax_type TEXT(5), PNname_th TEXT(100), PNname_en TEXT(100), PNaddress1 TEXT(70), PNaddress2 TEXT(70),
  PNaddress3 TEXT(70), AltWhtName TEXT(100), AltWhtaddress1 TEXT(70), AltWhtaddress2 TEXT(70),
  AltWhtaddress3 TEXT(70), PNemail TEXT(100), PNfax TEXT(50), PNmobile TEXT(50), PNadvice TEXT(1),
  ProductCode TEXT(10), PNbank TEXT(3), PNacc TEXT(25), PNcharge TEXT(5), PNlocation TEXT(10),
  PNdelivery TEXT(1), PNexchangeDocs TEXT(10), Remark TEXT(255),
  zMaker TEXT(50), zMakeDate DATETIME, zMakeStatus TEXT(1), zAuthorizer TEXT(50), zAuthDate DATETIME, zAuthStatus TEXT(1),
  UNIQUE (COMcode, AccountNo, PNcode)
);

CREATE TABLE PAYBATCH (
  BatchNo INTEGER PRIMARY KEY AUTOINCREMENT, ComCode TEXT(12), DebitAccountNo TEXT(25),
  FeeAccountNo TEXT(25), CustRef TEXT(32), SendDate DATETIME, BatchRef TEXT(32), ValueDate DATETIME,
  PromptpayCycle TEXT(1), AccLevel BIT, SelectGen BIT
);

CREATE TABLE PAYTXN (
  TxnNo INTEGER PRIMARY KEY AUTOINCREMENT, BatchNo LONG,
  ProductCode TEXT(10), PNcode TEXT(20), PNtax TEXT(20), PNtax_type TEXT(5), PNname_th TEXT(100),
  PNname_en TEXT(100), PNaddress1 TEXT(70), PNaddress2 TEXT(70), PNaddress3 TEXT(70), AltWhtName TEXT(100),
  AltWhtaddress1 TEXT(70), AltWhtaddress2 TEXT(70), AltWhtaddress3 TEXT(70), PNemail TEXT(100),
  PNfax TEXT(50), PNmobile TEXT(50), PNadvice TEXT(1), PNbank TEXT(3), PNacc TEXT(25), PNcharge TEXT(5),
  PNlocation TEXT(10), PNdelivery TEXT(1), PNexchangeDocs TEXT(10),
  CrtPresent BIT, InvPresent BIT, WhtPresent BIT,
  PayAmount CURRENCY, WhtTotal LONG, WhtTotalAmount CURRENCY, InvTotal LONG, InvTotalAmount CURRENCY,
  CustRef TEXT(32), CustRemark TEXT(255), PaymentTypeCode TEXT(10), ServicesType TEXT(5),
  WHTRunNo TEXT(20), WHTSeqNo TEXT(20), WHTSignatory TEXT(1), WHTPayType TEXT(1), WHTRemark TEXT(255),
  WHTDeductDate DATETIME, Remark TEXT(255), Pay_Type TEXT(1),
  zMaker TEXT(50), zMakeDate DATETIME, zMakeStatus TEXT(1), zAuthorizer TEXT(50), zAuthDate DATETIME, zAuthStatus TEXT(1)
);
CREATE INDEX IX_PAYTXN_BatchNo ON PAYTXN (BatchNo);

CREATE TABLE PAYWHT (
  WhtNo INTEGER PRIMARY KEY AUTOINCREMENT, TxnNo LONG, WhtAmount CURRENCY, WhtIncomeType TEXT(5),
  WhtIncomeDesc TEXT(100), WhtDeductRate DOUBLE, WhtBaseAmount CURRENCY
);

CREATE TABLE PAYINV (
  InvNo INTEGER PRIMARY KEY AUTOINCREMENT, TxnNo LONG, InvoiceNo TEXT(15), InvAmount CURRENCY,
  InvDate DATETIME, InvDesc TEXT(70), PONo TEXT(15), VatAmount CURRENCY, WhtAmount CURRENCY,
  PrintLanguage TEXT(1)
);

CREATE TABLE BalanceFirst (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, COMcode TEXT(12), DebitAccount TEXT(25), BalanceDate DATETIME,
  OnHandTotal LONG, OnHandAmount CURRENCY, BalanceTotal LONG, BalanceAmount CURRENCY,
  EndingBalanceTotal LONG, EndingBalanceAmount CURRENCY
);

CREATE TABLE WhtType ( Code TEXT(5) PRIMARY KEY, DescTh TEXT(100), DescEn TEXT(100) );
CREATE TABLE WhtTypeRate ( Code TEXT(5) PRIMARY KEY, DescTh TEXT(100), DescEn TEXT(100), Rate DOUBLE, RateGroup TEXT(1) );
CREATE TABLE Charges ( Code TEXT(5) PRIMARY KEY, [Description] TEXT(100) );
CREATE TABLE Advices ( Code TEXT(5) PRIMARY KEY, [Description] TEXT(100) );
CREATE TABLE DeliveryMode ( Code TEXT(5) PRIMARY KEY, [Description] TEXT(100) );

-- Seed: the first administrator ADMIN, password "admin" (Pwd = SHA-1 hex, as CryptAsym writes it),
-- every menu right; one company, primary for ADMIN; one debit account at bank 014 assigned to ADMIN.
INSERT INTO USERID (LogOnName, FirstName, LastName, Pwd, Force, Disable, Lock, Busy, CountMissing, [Description], DomainUserID, SessionTerminal, SessionID, UpdateDate)
  VALUES ('ADMIN', 'System', 'Administrator', 'd033e22ae348aeb5660fc2140aec35850c4da997', 0, 0, 0, 0, 0, 'First administrator', '.\ADMIN', '', '', '2026-01-01');
INSERT INTO USERSETUP (UserNo, Menu01, Menu02, Menu03, Menu04, Menu05, Menu06, Menu07, Menu08, Menu09, Menu10, Menu11, Menu12, Menu13, Menu14, Menu15, Menu16, Menu17, Menu18, Menu19, Menu20, Menu21, Menu22, UpdateDate) VALUES (1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, '2026-01-01');
INSERT INTO [COMPANY] (COMcode, COMshtName, COMname, COMaddress, COMzip, COMcountry, COMtax, COM1TimeTxn, COMaccLevel, COMlockTxn, ModifyDate)
  VALUES ('ELDA01', 'Elda Trading', 'Elda Trading Co., Ltd.', '1 Silom Road, Bangrak, Bangkok', '10500', 'Thailand', '0105551234567', 0, 0, 0, '2026-01-01');
INSERT INTO COMUSERID (ComNo, UserNo, [Primary]) VALUES (1, 1, 1);
INSERT INTO [COM_ACCOUNT] (ComNo, AccountNo, BankCode, BranchCode, AccountName, CustomerRef, SplitTxn, CrtPresent, InvPresent, WhtPresent, TrfCodeScbAccout, TrfCodeOthersBank, AccClearingHouse, ChqCodeSameArea, ChqCodeOthersArea, CrtDate)
  VALUES (1, '1234567896', '014', '0001', 'Elda Trading Co., Ltd.', 'MMDDhhmmssff', 1, 0, 0, 0, 'DCP', 'MCL', '0010', 'MCP', 'DDP', '2026-01-01');
INSERT INTO COMACCOUNTUSERID (ComNo, AccountNo, UserNo) VALUES (1, '1234567896', 1);

-- Reference rows for the combo boxes.
INSERT INTO BANKCODE VALUES ('014', 'ธนาคารลอร์วีรา', 'LORVIRA Bank', 'LORVIRA', '10', '4', '1', '', 0, '0', '2026-01-01');
INSERT INTO BANKCODE VALUES ('002', 'ธนาคารนครทอง', 'Nakhon Thong Bank', 'NTB', '10', '4', '1', '', 0, '0', '2026-01-01');
INSERT INTO BANKCODE VALUES ('004', 'ธนาคารสายรุ้ง', 'Sairung Bank', 'SRB', '10', '4', '1', '', 0, '0', '2026-01-01');
INSERT INTO PRODUCTSCODE VALUES ('DCP', 'Direct Credit', 'E', 1, 0);
INSERT INTO PRODUCTSCODE VALUES ('MCL', 'Media Clearing', 'E', 0, 1);
INSERT INTO PRODUCTSCODE VALUES ('BNT', 'BAHTNET', 'E', 0, 1);
INSERT INTO PRODUCTSCODE VALUES ('PPY', 'PromptPay', 'E', 0, 1);
INSERT INTO PRODUCTSCODE VALUES ('MCP', 'Manager Cheque', 'C', 0, 0);
INSERT INTO PRODUCTSCODE VALUES ('DDP', 'Demand Draft', 'C', 0, 0);
INSERT INTO PickupLocation VALUES ('0010', 'Head Office', 'สำนักงานใหญ่', '0010', 'CXO');
INSERT INTO PickupLocation VALUES ('0111', 'Silom Branch', 'สาขาสีลม', '0010', 'C');
INSERT INTO ExchangeDocs VALUES ('1', 'ID card copy', 'สำเนาบัตรประชาชน');
INSERT INTO ExchangeDocs VALUES ('2', 'Receipt', 'ใบเสร็จรับเงิน');
INSERT INTO WhtType VALUES ('01', 'ภ.ง.ด.1ก', 'PND 1A');
INSERT INTO WhtType VALUES ('03', 'ภ.ง.ด.3', 'PND 3');
INSERT INTO WhtType VALUES ('53', 'ภ.ง.ด.53', 'PND 53');
INSERT INTO WhtTypeRate VALUES ('1', 'เงินเดือน ค่าจ้าง', 'Salary', 0, '5');
INSERT INTO WhtTypeRate VALUES ('2', 'ค่าธรรมเนียม ค่านายหน้า', 'Fees and commissions', 3, '5');
INSERT INTO WhtTypeRate VALUES ('5', 'ค่าเช่า', 'Rent', 5, '5');
INSERT INTO WhtTypeRate VALUES ('6', 'ค่าบริการ', 'Services', 3, '6');
INSERT INTO Charges VALUES ('B', 'Beneficiary pays');
INSERT INTO Charges VALUES ('O', 'Payer pays');
INSERT INTO Advices VALUES ('E', 'E-mail');
INSERT INTO Advices VALUES ('S', 'SMS');
INSERT INTO Advices VALUES ('F', 'Fax');
INSERT INTO DeliveryMode VALUES ('C', 'Counter pickup');
INSERT INTO DeliveryMode VALUES ('M', 'Mail');
INSERT INTO DeliveryMode VALUES ('P', 'Pickup at location');
INSERT INTO DeliveryMode VALUES ('S', 'Send to beneficiary');
