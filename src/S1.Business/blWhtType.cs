using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Withholding-tax form types (table WhtType) for PNtax_type; read-only.
    /// </summary>
    public class blWhtType : _blRootBase
    {
        public DataTable SelectAll()
        {
            return Fill("SELECT Code, DescTh, DescEn FROM WhtType ORDER BY Code");
        }
    }
}
