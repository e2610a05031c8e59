// Stand-in for the one System.Runtime.InteropServices.Marshal call that ClassRead2xls makes
// unqualified: Marshal.ReleaseComObject(x), on the Excel objects once a sheet has been read.
// ClassRead2xls is in namespace EldaNex, and a type of the enclosing namespace is found before a
// type imported with `using System.Runtime.InteropServices;`, so its calls come here without
// the file being changed. Every other file in src/ names the framework type in full.
//
// The Excel objects are now plain objects of the Excel stand-in (stubs/ExcelInterop.cs). Mono's
// Marshal.ReleaseComObject throws ArgumentException for a non-COM object, which ended the read in
// its catch with bolDone = false after every row had been read.

namespace EldaNex
{
    internal static class Marshal
    {
        /// <summary>
        /// Hands a real COM object on to the framework's ReleaseComObject and returns its count.
        /// Any other object, or null, has nothing to release and gives 0.
        /// </summary>
        public static int ReleaseComObject(object o)
        {
            if (o != null && System.Runtime.InteropServices.Marshal.IsComObject(o))
            {
                return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
            return 0;
        }
    }
}
