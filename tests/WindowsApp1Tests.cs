/*
 * Runs Form1 and MyApplication against the ausb library, whose readings come from the file named
 * by AUSB_DATA. The constructor writes two readings to a new temporary file for each test, since
 * xUnit builds a fresh instance per test. Dispose then deletes that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsApp1;
using WindowsApp1.My;
using Xunit;

// One class, so that the tests, which share the window system and the ausb stand-in's state, run one at a time.
public class WindowsApp1Tests : IDisposable
{
    private readonly string strReadings = Path.GetTempFileName();

    public WindowsApp1Tests()
    {
        File.WriteAllLines(strReadings, new[] { "+1.23456E+03", "-7.5E-01" });
        Environment.SetEnvironmentVariable("AUSB_DATA", strReadings);
    }

    public void Dispose()
    {
        File.Delete(strReadings);
    }

    [Fact]
    public void StartRunsForm1UntilItClosesThenRaisesShutdown()
    {
        Form frmShown = null;
        bool blnClosedAtShutdown = false;
        EventHandler closeWhenShown = null;
        // Unsubscribes itself first so it acts only on the first Idle, then closes the one open
        // form, which ends Application.Run inside Main.
        closeWhenShown = (sender, e) =>
        {
            Application.Idle -= closeWhenShown;
            frmShown = Application.OpenForms[0];
            frmShown.Close();
        };
        Application.Idle += closeWhenShown;
        // Shutdown must see the form already disposed, which proves it is raised only after the
        // main form has closed.
        MyProject.Application.Shutdown += (sender, e) => blnClosedAtShutdown = frmShown != null && frmShown.IsDisposed;

        MyApplication.Main(new string[0]);

        Assert.IsType<Form1>(frmShown);
        Assert.True(blnClosedAtShutdown);
    }

    [Fact]
    public void EachClickOnButton1ShowsTheNextReading()
    {
        using (Form1 frmMain = new Form1())
        {
            frmMain.Show();
            frmMain.Button1.PerformClick();
            Assert.Equal("+1.23456E+03", frmMain.TextBox1.Text);
            frmMain.Button1.PerformClick();
            Assert.Equal("-7.5E-01", frmMain.TextBox1.Text);
        }
    }

    [Fact]
    public void ClickWithNoInstrumentShowsTheFailingStepAndNothingElse()
    {
        // Points at a file that does not exist, so the click's device steps fail; the test expects
        // only the message of the first failing step.
        Environment.SetEnvironmentVariable("AUSB_DATA", strReadings + ".missing");
        List<string> lstMessages = new List<string>();
        using (Form1 frmMain = new Form1())
        using (Timer tmrCloseBoxes = new Timer { Interval = 100 })
        {
            // Mono's message box is a form that keeps its text in msgbox_text.
            tmrCloseBoxes.Tick += (sender, e) =>
            {
                // ToList copies OpenForms first because closing a form changes that collection. A
                // modal message box runs its own message loop, and the timer keeps ticking inside
                // it.
                foreach (Form frmOpen in Application.OpenForms.Cast<Form>().ToList())
                    if (frmOpen != frmMain)
                    {
                        lstMessages.Add((string)frmOpen.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frmOpen));
                        frmOpen.Close();
                    }
            };
            tmrCloseBoxes.Start();
            frmMain.Show();
            frmMain.Button1.PerformClick();
        }
        Assert.Equal(new[] { "ausb_open error" }, lstMessages);
    }

    [Fact]
    public void ReadWithNothingWaitingFailsAndLeavesTheStringEmpty()
    {
        int intDev = 0;
        Assert.Equal(0, AusbDriver.ausb_start(30));
        Assert.Equal(0, AusbDriver.ausb_open(ref intDev, 1));
        // The wrapper takes the handle and counts as long, so the int handle from ausb_open is
        // widened.
        long lnghDev = intDev, lngCnt = 10, lngRdCnt = 0;
        string strRead = "unchanged";

        int intResult = AusbDriver.ausb_read(ref lnghDev, ref strRead, ref lngCnt, ref lngRdCnt);
        AusbDriver.ausb_end();

        Assert.NotEqual(0, intResult);
        Assert.Equal("", strRead);
    }
}
