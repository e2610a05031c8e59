using System;
using System.Data;

namespace S1.Business
{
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
}
