// Stand-in for the framework's Microsoft.VisualBasic assembly, which Mono on Linux does not ship at run time.
// It holds only the members that WindowsApp1 calls, written from their callers, each doing the real work.
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public enum CompareMethod { Binary = 0, Text = 1 }

    public enum MsgBoxStyle { OkOnly = 0, Exclamation = 48 }

    public enum MsgBoxResult { Ok = 1, Cancel, Abort, Retry, Ignore, Yes, No }

    public static class Strings
    {
        public static string Space(int Number)
        {
            return new string(' ', Number);
        }

        public static int Len(string Expression)
        {
            return Expression == null ? 0 : Expression.Length;
        }

        public static string Mid(string str, int Start, int Length)
        {
            if (Start > Len(str))
                return "";
            return str.Substring(Start - 1, Math.Min(Length, str.Length - Start + 1));
        }

        // The character's code in the default encoding: its bytes, high byte first.
        public static int Asc(string String)
        {
            int intCode = 0;
            // VB's Asc throws ArgumentException for a null or empty string; here an empty string
            // fails in Substring and null gives NullReferenceException.
            foreach (byte bytValue in Encoding.Default.GetBytes(String.Substring(0, 1)))
                intCode = (intCode << 8) | bytValue;
            return intCode;
        }

        // The part of Expression from Start on, with at most Count (-1: all) occurrences of Find replaced.
        public static string Replace(string Expression, string Find, string Replacement, int Start = 1, int Count = -1, CompareMethod Compare = CompareMethod.Binary)
        {
            if (Start > Len(Expression))
                return null;
            string strRest = Expression.Substring(Start - 1);
            if (Len(Find) == 0)
                return strRest;
            StringComparison comparison = Compare == CompareMethod.Text ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
            StringBuilder sbResult = new StringBuilder();
            int intPos = 0;
            int intFound;
            // A Count below -1 is not rejected here and acts like -1, replacing every match,
            // whereas VB's Replace throws ArgumentException.
            while (Count-- != 0 && (intFound = strRest.IndexOf(Find, intPos, comparison)) >= 0)
            {
                sbResult.Append(strRest, intPos, intFound - intPos).Append(Replacement);
                intPos = intFound + Find.Length;
            }
            return sbResult.Append(strRest, intPos, strRest.Length - intPos).ToString();
        }
    }

    public static class Interaction
    {
        // The style's button bits (0-7) and icon bits (16-64) have the values of MessageBoxButtons and MessageBoxIcon,
        // and DialogResult those of MsgBoxResult.
        public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly, object Title = null)
        {
            string strTitle = Title == null ? System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name : Title.ToString();
            return (MsgBoxResult)MessageBox.Show(Convert.ToString(Prompt), strTitle, (MessageBoxButtons)((int)Buttons & 0x7), (MessageBoxIcon)((int)Buttons & 0x70));
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DesignerGeneratedAttribute : Attribute
    {
    }

    public static class Conversions
    {
        // VB's rules: numbers are rounded to even; text is read as a number, white space around it allowed.
        public static int ToInteger(object Value)
        {
            string strValue = Value as string;
            if (strValue != null)
            {
                double dblValue;
                // Hex or octal text such as "&H1F" fails to parse here, while VB's conversion
                // reads it.
                if (!double.TryParse(strValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out dblValue))
                    throw new InvalidCastException("Conversion from string \"" + strValue + "\" to type 'Integer' is not valid.");
                Value = dblValue;
            }
            return Convert.ToInt32(Value);
        }
    }

    public static class ObjectFlowControl
    {
        public static void CheckForSyncLockOnValueType(object Expression)
        {
            if (Expression != null && Expression.GetType().IsValueType)
                throw new ArgumentException("'SyncLock' operand cannot be of type '" + Expression.GetType().Name + "' because it is a value type.");
        }
    }
}

namespace Microsoft.VisualBasic.ApplicationServices
{
    public delegate void ShutdownEventHandler(object sender, EventArgs e);

    public class WindowsFormsApplicationBase
    {
        public event ShutdownEventHandler Shutdown;

        public bool SaveMySettingsOnExit { get; set; }

        protected Form MainForm { get; set; }

        protected virtual void OnCreateMainForm()
        {
        }

        // Creates the main form, runs it until it closes, then raises Shutdown.
        public void Run(string[] commandLine)
        {
            // commandLine is ignored here, whereas VB's base class keeps it for CommandLineArgs.
            OnCreateMainForm();
            Application.Run(MainForm);
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }
}
