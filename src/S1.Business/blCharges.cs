using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Who pays the transfer charges (table Charges) for PNcharge; read-only.
    /// </summary>
    public class blCharges : _blRootBase
    {
        public DataTable SelectAll()
        {
            return Fill("SELECT Code, [Description] FROM Charges ORDER BY Code");
        }
    }
}
