/*
 * Runs one measurement on a USB device when the button is clicked. It starts an ausb session,
 * opens device MYID, sends a configure string and a trigger, polls the status byte until a bit is
 * set, then shows the read data in TextBox1. usbWrite and usbRead turn a nonzero ausb return into
 * an exception named after the call, which the handler shows in a message box. ausb_end runs after
 * the try block whether or not it failed.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static WindowsApp1.AusbDriver;

namespace WindowsApp1
{
    public partial class Form1
    {
        public Form1()
        {
            InitializeComponent();
        }

        // Device ID
        private const int MYID = 1;

        // Comm.timeout
        private const int TMOUT = 30;

        // Data Buffer
        private const int BUFFSIZE = 50;

        private void Button1_Click(object sender, EventArgs e)
        {
            // I/O Handle
            long lnghDev = default;

            // - char string Data (read)
            string strRdDt = Strings.Space(BUFFSIZE);
            string strRead = Strings.Space(10);

            try
            {
                // Initialization (ausb_start)
                if (ausb_start(TMOUT) != 0)
                    throw new Exception("ausb_start");

                // Open specified USB device (ausb_open)
                int intDev = (int)lnghDev;
                // ausb_open fills the handle through ref, so it passes through an int and is
                // copied back into the long handle used by the later calls.
                int intOpenResult = ausb_open(ref intDev, MYID);
                lnghDev = intDev;
                if (intOpenResult != 0)
                    throw new Exception("ausb_open");

                // Write (ausb_write)

                usbWrite(lnghDev, "*RST,F3,R4,PR4,TRS3,*CLS");

                usbWrite(lnghDev, "*TRG");

                while (true)
                {
                    usbWrite(lnghDev, "*STB?");

                    usbRead(lnghDev, ref strRead);
                    int intSTB = Conversions.ToInteger(strRead);

                    // For example, status 18 gives 18 & 16 = 16 and stops polling, while status 2
                    // sends *STB? again.
                    if ((intSTB & 16) != 0) break;
                }

                // Read (ausb_read)
                usbRead(lnghDev, ref strRdDt);

                // A start of 1 and a count of -1 remove every CR, and then every LF, before the
                // text is displayed.
                strRdDt = Strings.Replace(strRdDt, "\r", "", 1, -1, CompareMethod.Binary);
                strRdDt = Strings.Replace(strRdDt, "\n", "", 1, -1, CompareMethod.Binary);
                this.TextBox1.Text = strRdDt;
                // Close specified USB device (ausb_close)
                if (ausb_close(System.Convert.ToInt32(lnghDev)) != 0)
                    throw new Exception("ausb_close");

            }

            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message + " error", MsgBoxStyle.Exclamation);
            }

            // Close USB session (ausb_end)
            if (ausb_end() != 0)
                Interaction.MsgBox("ausb_end error", MsgBoxStyle.Exclamation);
        }

        private void usbWrite(long lngDev, string strCmdDt)
        {
            if (ausb_write(ref lngDev, ref strCmdDt) != 0)
                throw new Exception("ausb_write");
        }
        private void usbRead(long lngDev, ref string strRcvDt)
        {
            long lngRdCnt = default;
            // The read size is the buffer string's current length, so callers presize it with
            // spaces: 10 for the status read and BUFFSIZE for the data read.
            long lngDtCnt = Strings.Len(strRcvDt);
            if (ausb_read(ref lngDev, ref strRcvDt, ref lngDtCnt, ref lngRdCnt) != 0)
                throw new Exception("ausb_read");
        }

    }
}
