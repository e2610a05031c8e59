using System;
using System.Data;

// Members not yet written: each issue moves its class out of this file into its own.
namespace S1.Business
{

    public class blCOMPANY : _blRootBase
    {
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectAllComCode() { throw new NotImplementedException(); }
        public DataTable SelectByIx(long comNo) { throw new NotImplementedException(); }
        public DataTable SelectByPkComcode(string comCode) { throw new NotImplementedException(); }
        public bool Insert(string COMcode, string COMshtName, string COMname, string COMaddress, string COMzip, string COMcountry, string COMtax, bool COM1TimeTxn, bool COMaccLevel, bool COMlockTxn, byte[] COMlogo, DateTime modifyDate) { throw new NotImplementedException(); }
        public bool TransUpdateByIxComno(string COMcode, string COMshtName, string COMname, string COMaddress, string COMzip, string COMcountry, string COMtax, bool COM1TimeTxn, bool COMaccLevel, bool COMlockTxn, byte[] COMlogo, DateTime modifyDate, long comNo, string oldComCode) { throw new NotImplementedException(); }
        public bool TransDeleteByIx(long comNo) { throw new NotImplementedException(); }
    }

    public class blBANKCODE : _blRootBase
    {
        public DataTable SelectByPkBankCode(string bankCode) { throw new NotImplementedException(); }
        public DataTable SelectAllBankCode() { throw new NotImplementedException(); }
        public DataTable SelectAllBankCode(string bankCode) { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string BANK_Code, string BANK_ThaiName, string BANK_EngName, string BANK_ShortName, string BANK_AccLength, string BANK_AccPosition, string BANK_BrnPosition, string BANK_FixBranchCode, int BANK_FillAccDigit, string BANK_FillAccCharacter, DateTime systemDate) { throw new NotImplementedException(); }
        public bool UpdateByPkBankCode(string BANK_Code, string BANK_ThaiName, string BANK_EngName, string BANK_ShortName, string BANK_AccLength, string BANK_AccPosition, string BANK_BrnPosition, string BANK_FixBranchCode, int BANK_FillAccDigit, string BANK_FillAccCharacter, DateTime systemDate, string oldBankCode) { throw new NotImplementedException(); }
        public bool DeleteByPkBankCode(string bankCode) { throw new NotImplementedException(); }
    }

    public class blPRODUCTSCODE : _blRootBase
    {
        public DataTable SelectByPk(string productCode) { throw new NotImplementedException(); }
        public DataTable SelectByPkProductcode(string productCode) { throw new NotImplementedException(); }
        public DataTable SelectByProductType(string productType) { throw new NotImplementedException(); }
        public DataTable SelectByProductType(string productType, bool sameBank, bool noBankFilter) { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string productCode, string productDetail, string productType, bool sameBank, bool otherBank) { throw new NotImplementedException(); }
        public bool UpdateByPk(string productCode, string productDetail, string productType, bool sameBank, bool otherBank, string oldProductCode) { throw new NotImplementedException(); }
        public bool DeleteByPk(string productCode) { throw new NotImplementedException(); }
    }

    public class blPickupLocation : _blRootBase
    {
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByAllGroupByCleringHouse() { throw new NotImplementedException(); }
        public DataTable SelectByPk(string code) { throw new NotImplementedException(); }
        public DataTable SelectByPkCode(string code) { throw new NotImplementedException(); }
        public bool Insert(string code, string descEn, string descTh, string clearingHouse, string productType) { throw new NotImplementedException(); }
        public bool UpdateByPk(string code, string descEn, string descTh, string clearingHouse, string productType, string oldCode) { throw new NotImplementedException(); }
        public bool DeleteByPk(string code) { throw new NotImplementedException(); }
    }

    public class blExchangeDocs : _blRootBase
    {
        public DataTable SelectAll() { throw new NotImplementedException(); }
        public DataTable SelectAll(bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByPk(string code) { throw new NotImplementedException(); }
        public DataTable SelectByPkCode(string code) { throw new NotImplementedException(); }
        public bool Insert(string code, string descEn, string descTh) { throw new NotImplementedException(); }
        public bool UpdateByPk(string code, string descEn, string descTh, string oldCode) { throw new NotImplementedException(); }
        public bool DeleteByPk(string code) { throw new NotImplementedException(); }
    }

    public class blWhtType : _blRootBase { public DataTable SelectAll() { throw new NotImplementedException(); } }
    public class blWhtTypeRate : _blRootBase { public DataTable SelectWhtCode5() { throw new NotImplementedException(); } }
    public class blCharges : _blRootBase { public DataTable SelectAll() { throw new NotImplementedException(); } }
    public class blAdvices : _blRootBase { public DataTable SelectAll() { throw new NotImplementedException(); } }
    public class blDeliveryMode : _blRootBase { public DataTable SelectAll() { throw new NotImplementedException(); } }

    public class blPARTNER : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string pnCode) { throw new NotImplementedException(); }
        public DataTable SelectByPk(long recNo) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, bool all, string extraWhere, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string comCode, string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus) { throw new NotImplementedException(); }
        public bool UpdateByIx(string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, long recNo) { throw new NotImplementedException(); }
        public bool DeleteByIxRecNo(long recNo) { throw new NotImplementedException(); }
    }

    public class blPARTNERAccLevel : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string accountNo, string pnCode) { throw new NotImplementedException(); }
        public DataTable SelectByPk(long recNo) { throw new NotImplementedException(); }
        public DataTable SelectCorpIDAcc(long comNo, long userNo, string accountNo) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string accountNo, bool all, string extraWhere, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public bool Insert(string comCode, string accountNo, string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus) { throw new NotImplementedException(); }
        public bool UpdateByIx(string PNcode, string PNpay_type, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string ProductCode, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, long recNo) { throw new NotImplementedException(); }
        public bool DeleteByIxRecNo(long recNo) { throw new NotImplementedException(); }
    }

    public class blPAYBATCH : _blRootBase
    {
        public DataTable SelectByPk(long batchNo) { throw new NotImplementedException(); }
        public bool Insert(string comCode, string debitAccountNo, string feeAccountNo, string custRef, DateTime sendDate, string batchRef, DateTime valueDate, string promptpayCycle, bool accLevel, bool selectGen) { throw new NotImplementedException(); }
        public bool UpdateByPk(string comCode, string debitAccountNo, string feeAccountNo, string custRef, DateTime sendDate, string batchRef, DateTime valueDate, string promptpayCycle, bool accLevel, bool selectGen, long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, bool accLevel) { throw new NotImplementedException(); }
        public DataTable SelectAllRightSelectGen(long comNo, long userNo, bool accLevel) { throw new NotImplementedException(); }
        public DataTable SelectBatchTotal(long batchNo) { throw new NotImplementedException(); }
        public bool UpdateByIxBatchno(bool selectGen, long batchNo) { throw new NotImplementedException(); }
        public bool TransDeleteByIxBatchno(long batchNo) { throw new NotImplementedException(); }
    }

    public class blPAYTXN : _blRootBase
    {
        public long Insert(long BatchNo, string ProductCode, string PNcode, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, bool CrtPresent, bool InvPresent, bool WhtPresent, decimal PayAmount, int WhtTotal, decimal WhtTotalAmount, int InvTotal, decimal InvTotalAmount, string CustRef, string CustRemark, string PaymentTypeCode, string ServicesType, string WHTRunNo, string WHTSeqNo, string WHTSignatory, string WHTPayType, string WHTRemark, DateTime WHTDeductDate, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, string Pay_Type, bool flag) { throw new NotImplementedException(); }
        public bool UpdateByIxTxnno(long BatchNo, string ProductCode, string PNcode, string PNtax, string PNtax_type, string PNname_th, string PNname_en, string PNaddress1, string PNaddress2, string PNaddress3, string AltWhtName, string AltWhtaddress1, string AltWhtaddress2, string AltWhtaddress3, string PNemail, string PNfax, string PNmobile, string PNadvice, string PNbank, string PNacc, string PNcharge, string PNlocation, string PNdelivery, string PNexchangeDocs, bool CrtPresent, bool InvPresent, bool WhtPresent, decimal PayAmount, int WhtTotal, decimal WhtTotalAmount, int InvTotal, decimal InvTotalAmount, string CustRef, string CustRemark, string PaymentTypeCode, string ServicesType, string WHTRunNo, string WHTSeqNo, string WHTSignatory, string WHTPayType, string WHTRemark, DateTime WHTDeductDate, string Remark, string zMaker, DateTime zMakeDate, string zMakeStatus, string zAuthorizer, DateTime zAuthDate, string zAuthStatus, string Pay_Type, bool flag, long txnNo) { throw new NotImplementedException(); }
        public DataTable SelectByPk(long txnNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchno(long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchnoAll(long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchnoAllValidate(long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchnoGroupBy(long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchnoGroupByBNT(long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchnoGroupByExcludeBNT(long batchNo) { throw new NotImplementedException(); }
        public DataTable SelectByIxBatchnoBNT(long batchNo) { throw new NotImplementedException(); }
        public bool TransDeleteByIxTxnno(long txnNo) { throw new NotImplementedException(); }
        public bool TransDeleteByIxBatchno(long batchNo) { throw new NotImplementedException(); }
    }

    public class blPAYWHT : _blRootBase
    {
        public DataTable SelectByIxTxnNo(long txnNo) { throw new NotImplementedException(); }
        public bool Trans_Insert_Update_Delete(long txnNo, DataTable lines) { throw new NotImplementedException(); }
    }

    public class blPAYINV : _blRootBase
    {
        public DataTable SelectByIxTxnNo(long txnNo) { throw new NotImplementedException(); }
        public bool Trans_Insert_Update_Delete(long txnNo, DataTable lines) { throw new NotImplementedException(); }
    }

    public class _blPaymentStatus : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string debitAccount, string customerRef, DateTime valueDate) { throw new NotImplementedException(); }
    }

    public class blPaymentStatus : _blPaymentStatus
    {
        public long TransInsert(DataRow drIn, DataRow[] trackings) { throw new NotImplementedException(); }
        public long TransUpdate(long id, DataRow drIn, DataRow[] trackings, bool newer) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByValueDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
    }

    public class blPaymentTracking : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string debitAccount, string customerRef, DateTime valueDate) { throw new NotImplementedException(); }
        public DataTable SelectBy1stEndBalPk(string comCode, string account) { throw new NotImplementedException(); }
        public DataTable SelectByLastEndBalPk(string comCode, string account) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, bool all, string fields, string search, string matchType, string searchFields, string scope, string orderBy, string orderDir) { throw new NotImplementedException(); }
        public DataTable SelectByValueDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
        public DataTable SelectByStatusDate(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
    }

    public class blBalanceSheet : _blRootBase
    {
        public DataTable SelectBy1stEndBalPk(string comCode, string account) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount) { throw new NotImplementedException(); }
        public DataTable SelectAllRight(long comNo, long userNo, string comCode, string comAccount, DateTime from, DateTime to) { throw new NotImplementedException(); }
        public bool CheckLock(string comCode, DateTime date) { throw new NotImplementedException(); }
    }

    public class _blBalanceFirst : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string account) { throw new NotImplementedException(); }
    }

    public class blBalanceFirst : _blBalanceFirst
    {
        public bool Insert(string comCode, string account, DateTime balanceDate, int onHandTotal, decimal onHandAmount, int balanceTotal, decimal balanceAmount, int endingTotal, decimal endingAmount) { throw new NotImplementedException(); }
        public bool UpdateByPk(long id, string comCode, string account, DateTime balanceDate, int onHandTotal, decimal onHandAmount, int balanceTotal, decimal balanceAmount, int endingTotal, decimal endingAmount) { throw new NotImplementedException(); }
    }

}
