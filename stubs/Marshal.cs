// Stand-in for the one Marshal call ClassRead2xls makes unqualified: ReleaseComObject(x) on the
// Excel objects after a sheet is read. A type of the enclosing namespace EldaNex is found before
// System.Runtime.InteropServices.Marshal, so the file needs no change. The Excel objects are now
// plain objects of the stand-in, on which Mono's ReleaseComObject throws (the read would end in
// its catch with bolDone = false after every row was read); there is nothing to release.

namespace EldaNex
{
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return 0;
        }
    }
}
