using System;
namespace WindowsApp1.My
{
    // VB's application model: the start creates Form1 as the main form and runs it.
    internal partial class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        [STAThread]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        public MyApplication()
        {
            this.SaveMySettingsOnExit = true;
        }

        protected override void OnCreateMainForm()
        {
            this.MainForm = new Form1();
        }
    }

    internal static class MyProject
    {
        internal static readonly MyApplication Application = new MyApplication();
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
