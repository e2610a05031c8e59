using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// How the payee is advised (table Advices) for PNadvice: E-mail, SMS or Fax; read-only.
    /// </summary>
    public class blAdvices : _blRootBase
    {
        public DataTable SelectAll()
        {
            return Fill("SELECT Code, [Description] FROM Advices ORDER BY Code");
        }
    }
}
