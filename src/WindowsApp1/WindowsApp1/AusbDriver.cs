/*
 * Declares the native entry points of ausb.dll and the Win32 Sleep call. Two managed wrappers move
 * text across the boundary as byte buffers, pinned for the length of a single call. Both wrappers
 * hand back the native status unchanged, and ausb_read treats 0 as success. The tests call start,
 * open (which fills the handle through its ref argument), read, then end.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace WindowsApp1
{
    internal static class AusbDriver
    {
        [DllImport("ausb.dll", EntryPoint = "ausb_start", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_start(int lngTmout);
        [DllImport("ausb.dll", EntryPoint = "ausb_open", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_open(ref int lnghDev, int lngMyid);
        [DllImport("ausb.dll", EntryPoint = "ausb_close", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_close(int lnghDev);
        [DllImport("ausb.dll", EntryPoint = "ausb_end", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_end();
        /// <summary>
        /// Bound under the C# name ausb_write32 because the name ausb_write is taken by the string
        /// wrapper below; the same holds for ausb_read32.
        /// </summary>
        [DllImport("ausb.dll", EntryPoint = "ausb_write", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_write32(int lnghDev, System.IntPtr lngpWrtBuffer, int lngCnt);
        [DllImport("ausb.dll", EntryPoint = "ausb_read", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_read32(int lnghDev, System.IntPtr lngpRdBuffer, int lngCnt, ref int lngRdCnt);
        [DllImport("ausb.dll", EntryPoint = "ausb_clear", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_clear(int lnghDev);
        [DllImport("ausb.dll", EntryPoint = "ausb_trigger", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_trigger(int lnghDev);
        [DllImport("ausb.dll", EntryPoint = "ausb_readstb", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_readstb(int lnghDev, ref long lngSTB);
        [DllImport("ausb.dll", EntryPoint = "ausb_timeout", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_timeout(int lngTmout);
        [DllImport("ausb.dll", EntryPoint = "ausb_local", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_local(int lnghDev);
        [DllImport("ausb.dll", EntryPoint = "ausb_llo", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int ausb_llo(int lnghDev);
        [DllImport("kernel32", EntryPoint = "Sleep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern void mSecSleep(int lngmSec);

        public static long ausb_write(ref long lnghDev, ref string strCmd)   // ausb_write override function
        {
            long functionReturnValue;

            long i;
            int iLen;
            System.IntPtr lnginBuffAdr;
            byte[] bytWrtBuffer;
            System.Runtime.InteropServices.GCHandle pinnedArray;


            iLen = Strings.Len(strCmd);
            // Two bytes longer than the text, but only iLen is passed on, so the spare zero bytes
            // are never sent; for a 5-character command, 7 bytes are allocated and 5 are written.
            bytWrtBuffer = new byte[iLen + 1 + 1];

            for (i = 0; i < iLen; i++)
                bytWrtBuffer[i] = checked((byte)Strings.Asc(Strings.Mid(strCmd, (int)(i + 1), 1)));

            // Pinned so the garbage collector cannot move the array while the native call holds
            // its address; Free must follow once the call returns.
            pinnedArray = System.Runtime.InteropServices.GCHandle.Alloc(bytWrtBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
            lnginBuffAdr = pinnedArray.AddrOfPinnedObject();
            functionReturnValue = ausb_write32((int)lnghDev, lnginBuffAdr, iLen);
            pinnedArray.Free();

            return functionReturnValue;
        }

        public static int ausb_read(ref long lnghDev, ref string strReadDt, ref long lngCnt, ref long lngRdCnt)   // ausb_read override function
        {
            int functionReturnValue = default;

            byte[] bytRdBuffer;

            System.IntPtr lnginBuffAdr;
            int intRdCnt;
            System.Runtime.InteropServices.GCHandle pinnedArray;


            // Blank buffer
            bytRdBuffer = new byte[Conversions.ToInteger((lngCnt + 1L) + 1L)];
            pinnedArray = System.Runtime.InteropServices.GCHandle.Alloc(bytRdBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
            lnginBuffAdr = pinnedArray.AddrOfPinnedObject();
            // The count passes through an int copy because the native function takes an int by
            // reference; the result is copied back into lngRdCnt.
            intRdCnt = (int)lngRdCnt;
            functionReturnValue = ausb_read32((int)lnghDev, lnginBuffAdr, (int)lngCnt, ref intRdCnt);
            lngRdCnt = intRdCnt;
            pinnedArray.Free();

            // Cleared before the status check, so a failed read always leaves an empty string
            // rather than the caller's old text.
            strReadDt = "";

            if (functionReturnValue == 0)
            {
                // Only the first intRdCnt bytes are decoded, with the system default encoding, so
                // unfilled bytes never reach the string.
                strReadDt = Encoding.Default.GetString(bytRdBuffer, 0, intRdCnt);
            }

            return functionReturnValue;
        }
    }
}
