using EldaNex;

namespace Zippy.Common
{
    /// <summary>
    /// Password cipher for USERID.Pwd. Stored passwords are only ever compared with the cipher of
    /// the typed text, so it is one-way and deterministic: the SHA-1 hex of the UTF-8 text.
    /// </summary>
    public class CryptAsym
    {
        public string EncryptAsym(string plain)
        {
            return ClassCommon.ToHash(plain ?? "", "utf8");
        }
    }
}
