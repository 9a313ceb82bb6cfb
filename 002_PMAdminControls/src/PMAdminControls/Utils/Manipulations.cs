/*
 * Gathers WinForms helpers: choosing a font size from the UI culture, hiding or showing a whole
 * TableLayoutPanel row from any control inside it, turning null into an empty string, running
 * setters on a control's UI thread, firing actions on the thread pool and reporting calls made off
 * the UI thread. Further static classes confirm or apply configuration changes through
 * IAdminManager, format and parse delimited-value text, and cache the help file path read from the
 * registry. The row helpers share one pattern: climb to the panel's direct child, find its cell,
 * then change that row's style and the visibility of every control in it.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Drawing;
using Evtenia.Utils;
using PMAdminControls.Properties;

namespace PMAdminControls.Utils
{
    internal static class Manipulations
    {

        /// <summary>
        /// Ensures the off-UI-thread error box is shown at most once per process, while every
        /// occurrence is still logged.
        /// </summary>
        private static bool bNotifiedGuiThreadError = false;

        public static void SetFontSize(Control ctrl)
        {
            // The variable lcid holds a point size. It is 9 only when both the installed UI
            // culture and the current thread's UI culture have LCID 1041; otherwise it is 8.25.
            float lcid = 9.0f;
            if (CultureInfo.InstalledUICulture.LCID != 1041 ||
                Thread.CurrentThread.CurrentUICulture.LCID != 1041)
            {
                lcid = 8.25f;
            }

            // A new Font is built that copies the family, style, unit and GDI settings, so only
            // the size changes.
            ctrl.Font = new Font(ctrl.Font.FontFamily,
                                    lcid,
                                    ctrl.Font.Style,
                                    ctrl.Font.Unit,
                                    ctrl.Font.GdiCharSet,
                                    ctrl.Font.GdiVerticalFont);
        }

        public static void HideRowOfControl(TableLayoutPanel panel, Control ctrl)
        {
            // Walks up from ctrl until ctrl is a direct child of panel, because GetCellPosition
            // only knows the panel's own children. For a button inside a GroupBox inside the
            // panel, ctrl ends as the GroupBox.
            for (Control parent = ctrl.Parent; parent != null && parent != panel; parent = ctrl.Parent)
            {
                ctrl = parent;
            }


            // If the climb reached a top-level control without meeting panel, ctrl is not inside
            // panel and nothing is changed.
            if (ctrl.Parent == null)
            {
                return;
            }
            TableLayoutPanelCellPosition cell = panel.GetCellPosition(ctrl);

            // cell is a local copy, so its Column can serve as the loop index without moving
            // anything. Every column of the row is visited, and empty cells yield null.
            for (cell.Column = 0; cell.Column < panel.ColumnCount; ++cell.Column)
            {
                ctrl = panel.GetControlFromPosition(cell.Column, cell.Row);
                if (ctrl != null)
                    ctrl.Visible = false;
            }

            // RowStyle is a class, so changing it changes the panel's row, and a zero absolute
            // height collapses the row. The panel needs a RowStyles entry for this row index.
            RowStyle style = panel.RowStyles[cell.Row];
            style.SizeType = SizeType.Absolute;
            style.Height = 0;
        }

        public static void ShowRowOfControlAutoSize(TableLayoutPanel panel, Control ctrl)
        {
            for (Control parent = ctrl.Parent; parent != null && parent != panel; parent = ctrl.Parent)
            {
                ctrl = parent;
            }

            if (ctrl.Parent == null)
            {
                return;
            }
            TableLayoutPanelCellPosition cell = panel.GetCellPosition(ctrl);

            // AutoSize lets the row size itself to the controls that are made visible below.
            panel.RowStyles[cell.Row].SizeType = SizeType.AutoSize;

            for (cell.Column = 0; cell.Column < panel.ColumnCount; ++cell.Column)
            {
                ctrl = panel.GetControlFromPosition(cell.Column, cell.Row);
                if (ctrl != null)
                    ctrl.Visible = true;
            }
        }

        public static void ShowRowOfControlPercent(TableLayoutPanel panel, Control ctrl)
        {
            // Defaults to a 100 percent row height.
            ShowRowOfControlPercent(panel, ctrl, 100.0F);
        }

        public static void ShowRowOfControlPercent(TableLayoutPanel panel, Control ctrl, float percent)
        {
            for (Control parent = ctrl.Parent; parent != null && parent != panel; parent = ctrl.Parent)
            {
                ctrl = parent;
            }

            if (ctrl.Parent == null)
            {
                return;
            }
            TableLayoutPanelCellPosition cell = panel.GetCellPosition(ctrl);

            // In Percent mode the height is a share weighed against the other percent rows, not a
            // fixed value.
            panel.RowStyles[cell.Row].SizeType = SizeType.Percent;
            panel.RowStyles[cell.Row].Height = percent;

            for (cell.Column = 0; cell.Column < panel.ColumnCount; ++cell.Column)
            {
                ctrl = panel.GetControlFromPosition(cell.Column, cell.Row);
                if (ctrl != null)
                    ctrl.Visible = true;
            }
        }

        internal static void ShowRowOfControlAbsolute(TableLayoutPanel panel, Control ctrl, float size)
        {
            for (Control parent = ctrl.Parent; parent != null && parent != panel; parent = ctrl.Parent)
            {
                ctrl = parent;
            }

            if (ctrl.Parent == null)
            {
                return;
            }
            TableLayoutPanelCellPosition cell = panel.GetCellPosition(ctrl);

            // In Absolute mode, size is a fixed height in pixels.
            panel.RowStyles[cell.Row].SizeType = SizeType.Absolute;
            panel.RowStyles[cell.Row].Height = size;

            for (cell.Column = 0; cell.Column < panel.ColumnCount; ++cell.Column)
            {
                ctrl = panel.GetControlFromPosition(cell.Column, cell.Row);
                if (ctrl != null)
                    ctrl.Visible = true;
            }
        }

        /// <summary>
        /// Null gives an empty string instead of throwing.
        /// </summary>
        public static string GetString(object obj)
        {
            if (obj == null)
                return "";

            return obj.ToString();
        }

        /// <summary>
        /// Null is replaced by an empty string object; any other value is returned unchanged.
        /// </summary>
        public static  object GetObject(object obj)
        {
            if(obj == null)
                return "";
            return obj;
        }

        /// <summary>
        /// When called off the control's UI thread, the setter is queued with BeginInvoke and this
        /// returns without waiting, so the value may not be set yet. On the UI thread the setter
        /// runs at once. The other overloads follow the same rule.
        /// </summary>
        public static void set_data<T, U, V>(Control threadowner, Action<T, U, V> setter, T value1, U value2, V value3)
        {
            if (threadowner.InvokeRequired)
            {
                threadowner.BeginInvoke(setter, value1, value2, value3);
            }
            else
                setter(value1, value2, value3);
        }

        public static void set_data<T,U>(Control threadowner, Action<T,U> setter, T value1, U value2)
        {
            if (threadowner.InvokeRequired)
            {
                threadowner.BeginInvoke(setter,value1,value2);
            }
            else
                setter(value1,value2);
        }
        public static void set_data<T>(Control threadowner, Action<T> setter, T value)
        {
            if (threadowner.InvokeRequired)
            {
                threadowner.BeginInvoke(setter, value);
            }
            else
                setter(value);
        }
        public static void set_data(Control threadowner, Action setter)
        {
            if (threadowner.InvokeRequired)
            {
                threadowner.BeginInvoke(setter);
            }
            else
                setter();

        }

        /// <summary>
        /// Runs the action on the thread pool without waiting. The callback calls EndInvoke, as the
        /// delegate asynchronous pattern requires, and discards any exception the action threw.
        /// </summary>
        public static void dump_to_threadpool<T>(Action<T> action, T arg)
        {
            action.BeginInvoke(arg, target =>
                {
                    try
                    {
                        ((Action<T>)((System.Runtime.Remoting.Messaging.AsyncResult)target).AsyncDelegate).EndInvoke(target);
                    }
                    catch { }
                }, null);
        }
        public static void dump_to_threadpool(Action action)
        {
            action.BeginInvoke(target =>
            {
                try
                {
                    ((Action)((System.Runtime.Remoting.Messaging.AsyncResult)target).AsyncDelegate).EndInvoke(target);
                }
                catch { }
            },null);
        }

        /// <summary>
        /// Returns true and reports the problem when called from a thread other than ctrl's UI
        /// thread, and false otherwise, so callers can return early.
        /// </summary>
        internal static bool check_gui_thread(Control ctrl)
        {
            if (ctrl.InvokeRequired)
            {
                StringBuilder sb = new StringBuilder("Thread is not gui thread:\n");

                // Skipping one frame leaves this method out of the trace, so the first line shows
                // its caller.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(1);
                foreach (System.Diagnostics.StackFrame frame in st.GetFrames())
                {
                    System.Reflection.MethodBase mi = frame.GetMethod();
                    // Each frame is written as "at Namespace.Type.Method(ParamType name, ...)",
                    // using the short names of the parameter types.
                    sb.Append("  at " + mi.DeclaringType.FullName + "." + mi.Name + "(");
                    bool first = true;
                    foreach (System.Reflection.ParameterInfo arg in mi.GetParameters())
                    {
                        if (!first)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(arg.ParameterType.Name + " " + arg.Name);
                        first = false;
                    }
                    sb.Append(")\n");
                }
                string errorMessage = sb.ToString();
                if(!bNotifiedGuiThreadError)
                {
                    PMMessageBox.ShowError(errorMessage);
                    bNotifiedGuiThreadError = true;
                }
                
                Trace.LogErr(errorMessage);

                return true;
            }
            return false;
        }
    }

    internal static class CheckConfigChange
    {
        /// <summary>
        /// Applies nothing itself. It shows the save-changes reminder only when the manager reports
        /// changes, and ShowMessageCheck shows it only while the SHOW_SAVE_WARNING setting is on.
        /// </summary>
        public static void SaveConfig(IAdminManager iAmgr)
        { 
            if(iAmgr.IsConfigChanged())
                PMMessageBox.ShowMessageCheck(Resources.CONF_SAVE_CHANGES);
        }
    }

    internal static class StrFormat
    {
        /// <summary>
        /// Format string(strField) to delimited values separated by chDelimiter.
        ///  This method is intended for string like file path
        ///  return strFiled enclosed by Double-quote(") if it contains 
        ///  Double-quote or chDelimiter in it 
        /// </summary>
        /// <param name="strField">string which format like file path</param>
        /// <param name="strDelimiter">Delimiter which separated fields</param>
        /// <returns>the formateded string</returns>
        public static string FormatToDelimtedValuesFileStyle(string strField, string strDelimiter)
        {
            bool bContainDelimiter = false;

            // Quotes are doubled before the field is wrapped. With delimiter ",": a"b gives
            // "a""b", a,b gives "a,b" and ab is returned unchanged. A null strField throws.
            if (strField.Contains("\""))
            {
                strField = strField.Replace("\"", "\"\"");
                bContainDelimiter = true;
            }
            if (bContainDelimiter || strField.Contains(strDelimiter))
            {                
                return ("\"" + strField + "\"");
            }

            return strField;
        }

        /// <summary>
        /// Parse Delimited Values file(.cvs,.tab,etc) to array list.
        ///      array list contains array of which contain all fields
        /// </summary>
        /// <param name="myStream">file stream</param>
        /// <param name="strDelimiter">delimiter</param>
        /// <returns>array list contains array of which contain all fields</returns>
        public static System.Collections.ArrayList ParseDelimitedValuesFile(System.IO.Stream myStream, string strDelimiter)
        {
            System.Collections.ArrayList resultList = new System.Collections.ArrayList();
            string[] delimiter = {strDelimiter};

            // paring the file
            using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(myStream, System.Text.Encoding.UTF8, true, true))
            {
                parser.SetDelimiters(delimiter);
                // Leading and trailing spaces in fields are kept as they appear.
                parser.TrimWhiteSpace = false;


                // set all lines in file to matrix
                while (!parser.EndOfData)
                {
                    try
                    {
                        // Each row is stored as its own string array, so rows may have different
                        // field counts.
                        string[] line = parser.ReadFields();
                        resultList.Add(line);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException excp)
                    {
                        // A malformed line shows an error and returns null, which discards the
                        // rows already read, so callers must check for null.
                        PMMessageBox.ShowError((excp.Message +" \n"+ Resources.UTILS_FILE_NOT_IMPORTED));
                        return null;
                    }
                }
            }

            return resultList;
        }
    }

    internal static class HelpFileUtils
    {
        private static string m_helpPath;

        public static string GetHelpFilePath()
        {
            // The path is built once and cached in a static field, and later calls return the
            // cached value.
            if(string.IsNullOrEmpty(m_helpPath))
            {
                string regKeyPath = Registry.Combine("HKLM\\SOFTWARE\\Evtenia\\MMEx", "InstallPath");
                string path = (string)Registry.GetValue(regKeyPath);
                // If the registry value is missing, Path.Combine receives null and throws, and
                // nothing is cached.
                path = System.IO.Path.Combine(path, "bin");
                path = System.IO.Path.Combine(path, Resources.PM_HELPFILE_NAME);
                m_helpPath = path;
            }
            return m_helpPath;
        }
    }

    internal static class Config
    {
        public static void SaveChanges(Control ctl, IAdminManager iAdminManager)
        {
            // A null manager makes this a no-op.
            if (iAdminManager == null)
                return;

            // The wait cursor is restored in finally, so it goes back to normal even when
            // ApplyChanges throws; the exception still reaches the caller.
            ctl.Cursor = Cursors.WaitCursor;
            try
            {
                iAdminManager.ApplyChanges();
            }
            finally 
            { 
                ctl.Cursor = Cursors.Default; 
            }
           
        }

        public static void RevertChanges(Control ctl, IAdminManager iAdminManager)
        {
            if (iAdminManager == null)
                return;

            // Nothing is reverted unless the user answers Yes.
            DialogResult result = PMMessageBox.ShowConfirmation(Resources.DISCARD_CHANGES_CONFIRMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                ctl.Cursor = Cursors.WaitCursor;
                try
                {
                    iAdminManager.RevertChanges();
                }
                finally
                {
                    ctl.Cursor = Cursors.Default;
                }
            }
        }
    }
}
