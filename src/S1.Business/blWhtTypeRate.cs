using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Withholding-tax income types (table WhtTypeRate), read-only. RateGroup "5" holds the
    /// standard-rate types offered in the WHT form's two type combos; "6" is the service type
    /// whose lines carry a typed description.
    /// </summary>
    public class blWhtTypeRate : _blRootBase
    {
        public DataTable SelectWhtCode5()
        {
            return Fill("SELECT Code, DescTh, DescEn, Rate FROM WhtTypeRate WHERE RateGroup = ? ORDER BY Code", "5");
        }
    }
}
