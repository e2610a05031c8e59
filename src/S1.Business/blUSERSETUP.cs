using System.Data;

namespace S1.Business
{
    /// <summary>
    /// Menu rights of a user (table USERSETUP, Menu01..Menu22). Written through blUSERID.
    /// </summary>
    public class blUSERSETUP : _blRootBase
    {
        public DataTable SelectByPkUserno(long userNo)
        {
            return Fill("SELECT * FROM USERSETUP WHERE UserNo = ?", userNo);
        }
    }
}
