using System;
using System.Data;

namespace S1.Business
{
    /// <summary>
    /// How a payment or its advice reaches the payee (table DeliveryMode) for PNdelivery; read-only.
    /// </summary>
    public class blDeliveryMode : _blRootBase
    {
        public DataTable SelectAll()
        {
            return Fill("SELECT Code, [Description] FROM DeliveryMode ORDER BY Code");
        }
    }
}
