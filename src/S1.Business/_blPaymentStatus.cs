using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Base of blPaymentStatus: the lookup of a payment's status row by its natural key.
    /// </summary>
    public class _blPaymentStatus : _blRootBase
    {
        public DataTable SelectByPk(string comCode, string debitAccount, string customerRef, DateTime valueDate)
        {
            return Fill("SELECT * FROM [PaymentStatus] WHERE COMcode = ? AND DebitAccount = ? AND CustomerRef = ? AND ValueDate = ? ORDER BY ID",
                comCode, debitAccount, customerRef, DateText(valueDate));
        }
    }
}
