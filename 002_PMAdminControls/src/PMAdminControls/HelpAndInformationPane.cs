/*
 * A help-and-information pane that queries each server for version and system details and shows
 * them as an HTML report in an embedded browser. It also offers print, copy and export of that
 * report, plus links to help and web pages. The host must call Initialise first to hand over the
 * admin manager. OnShow then rebuilds the report through RefreshControl and
 * InitialiseHelpAndInformation, and OnHide saves configuration through the same manager. The
 * report asks every server for its version data through AdminManager.GetISavex, builds one HTML
 * fragment per server, and joins the fragments under the group-name and database lines before
 * loading the page. Copy and export both take the body's InnerText, so they produce plain text
 * rather than HTML.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using SWF = System.Windows.Forms;

using PMAdminControls.Utils;
using PMAdminControls.CustomControls;
using PMAdminControls.Properties;

namespace PMAdminControls
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
    /// control only through the interfaces it implements, such as IResultPane.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), GuidAttribute("8D1F17B5-E55B-4EAF-A420-28B8A74E6ECC")]
    public class HelpAndInformationPane : UserControl, IResultPane
    {
        #region globals

        /// <summary>
        /// Null until IResultPane.Initialise runs. Report building and OnHide both dereference it,
        /// so Initialise must come before OnShow or OnHide.
        /// </summary>
        IAdminManager m_iAdminManager = null;
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PMEmailControl.TocPanelItem tocPanelItem1;
        private PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label1;
        private PMEmailControl.TocPanelItemMultiLink tocPanelItemMultiLink1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.WebBrowser webBrowser1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from the
            // finalizer path. The base call always runs so the child controls are released too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most text, sizes and positions come from the resource file through ApplyResources. The
        /// code here adds colours, images and parent/child placement, and wires the button, TOC and
        /// link events to the handlers further down.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpAndInformationPane));
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.tocPanelItem1 = new PMEmailControl.TocPanelItem();
            this.tocPanelItemMultiLink1 = new PMEmailControl.TocPanelItemMultiLink();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // btnExport
            //
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.BackColor = System.Drawing.SystemColors.Control;
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            //
            // btnPrint
            //
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            //
            // btnCopy
            //
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.tocPanelItem1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelItemMultiLink1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // pictureBox7
            //
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.BackColor = System.Drawing.Color.Black;
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // pictureBox1
            //
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            //
            // saveFileDlg
            //
            resources.ApplyResources(this.saveFileDlg, "saveFileDlg");
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.webBrowser1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // webBrowser1
            //
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            //
            // tocPanelItem1
            //
            resources.ApplyResources(this.tocPanelItem1, "tocPanelItem1");
            this.tocPanelItem1.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelItem1.LinkImage = PMAdminControls.Properties.Resources.Help_Topics;
            this.tocPanelItem1.Name = "tocPanelItem1";
            this.tocPanelItem1.OnTOCClicked += new System.EventHandler(this.tocPanelItem1_OnTOCClicked);
            //
            // tocPanelItemMultiLink1
            //
            this.tocPanelItemMultiLink1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tocPanelItemMultiLink1, "tocPanelItemMultiLink1");
            this.tocPanelItemMultiLink1.LinkImage = PMAdminControls.Properties.Resources.EvteniaOnline;
            this.tocPanelItemMultiLink1.Name = "tocPanelItemMultiLink1";
            this.tocPanelItemMultiLink1.Link1Clicked += new System.EventHandler(this.tocPanelItemMultiLink1_Link1Clicked);
            this.tocPanelItemMultiLink1.Link2Clicked += new System.EventHandler(this.tocPanelItemMultiLink1_Link2Clicked);
            this.tocPanelItemMultiLink1.Link3Clicked += new System.EventHandler(this.tocPanelItemMultiLink1_Link3Clicked);
            //
            // resultPaneHeader1
            //
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(83, 164, 219);
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(0, 55);
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            //
            // HelpAndInformationPane
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.resultPaneHeader1);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnExport);
            this.Name = "HelpAndInformationPane";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region IResultPane Members

        /// <summary>
        /// Initialise
        /// </summary>
        /// <param name="iAdminManager"></param>
        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            // This only stores the manager. No server is contacted until the pane is shown.
            m_iAdminManager = iAdminManager;
        }
        /// <summary>
        /// Initialise Help and Informations
        /// </summary>
        private void InitialiseHelpAndInformation()
        {
            // The progress dialog and wait cursor are set up before the try, and the finally block
            // undoes both. They are cleared even if querying a server throws.
            ProgressDialogHandler progressDialog = new ProgressDialogHandler();
            progressDialog.Title = Resources.PRODUCT_NAME;
            progressDialog.Text = Resources.HELPANDINFORMATION_PROGRESS_MSG;
            progressDialog.StartProgressDialog();
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Every name in this list gets one block in the report, whether or not the server
                // can be reached.
                StringCollection servers = m_iAdminManager.GetServerList();

                // The page is built by plain string concatenation. The style rules set the page
                // margin, a bordered #wrapper box used by each server block, and full-width tables
                // for the version rows.
                string html = "<html><body>";
                html += "<head>";
                html += "<style type=\"text/css\">";
                html += "body {";
                html += "text-align:left;";
                html += "margin:30px;";
                html += "background-color:white;";
                html += "}";

                html += "#wrapper {";
                html += "text-align:left;";
                html += "margin:0 auto;";
                html += "width:100%;";
                html += "min-height:100px;";
                html += "border:2px solid #ccc;";
                html += "padding:3px;";
                html += "}";

                html += "a {";
                html += "color:Blue;";
                html += "background-color:white;";
                html += "}";

                html += "table {";
                html += "width:100%;";
                html += "border-width:1px;";
                html += "border-style:solid;";
                html += "border-color:Black;";
                html += "}";

                html += "#myvar {";
                html += "border:1px solid #ccc;";
                html += "background:#f2f2f2;";
                html += "padding:3px;";
                html += "}";

                html += "</style>";
                html += "</head>";

                // The StringCollection is copied into a List<string> so it can be passed to
                // Functional.InParallel.
                List<string> servList = new List<string>();

                foreach (string server in servers)
                {
                    servList.Add(server);
                }

                // This list is shared by all the per-server callbacks. Every write to it goes
                // through the lock below.
                List<string> serverHTMLs = new List<string>();

                // The callback turns one server name into one HTML fragment. Any state it needs is
                // local, except serverHTMLs.
                Utils.Functional.InParallel(servList, server =>
                {
                                                                string header = "";
                                                                bool isConnected = true;
                                                                SavexSrvcLib.ISavex sxl = null;
                                                                try
                                                                {
                                                                    // Any exception from GetISavex marks the server as
                                                                    // not connected. The fragment is still built in the
                                                                    // finally block, with only the server heading.
                                                                    sxl = AdminManager.GetISavex(server);
                                                                }
                                                                catch
                                                                {
                                                                    isConnected = false;
                                                                }
                                                                finally
                                                                {
                                                                    // Building the fragment in finally means both the
                                                                    // connected and the unreachable case produce a
                                                                    // wrapper div and a heading for the server.
                                                                    header = header + "<br/><div id=\"wrapper\">";
                                                                    header = header + "<p style='font-family:Arial Black'><a>" + string.Format(Resources.HELP_SERVER, server) + "</a></p>";

                                                                    // The version table is added only when the ISavex
                                                                    // lookup succeeded. An unreachable server shows just
                                                                    // its name.
                                                                    if (isConnected)
                                                                    {
                                                                        header += "<div id=\"myvar_" + server + "\">";
                                                                        SavexSrvcLib.IVersionInfo versionInfo = sxl.GetVersionInfo();
                                                                        header += "<table width='100%'>";

                                                                        // Each entry pairs a localized label with the value
                                                                        // reported by the server. Each entry becomes one
                                                                        // two-column table row below.
                                                                        Dictionary<string, string> items = new Dictionary<string, string>();
                                                                        items.Add(Resources.PUREMESSAGE_VERSION, versionInfo.GetProductPublicVersion());
                                                                        items.Add(Resources.PRODUCT_RELEASE_STATUS, versionInfo.GetProductReleaseStatus());
                                                                        items.Add(Resources.THREAT_DETECTION_ENGINE, versionInfo.GetThreatDetectionEngineVersion());
                                                                        items.Add(Resources.THREAT_DETECTION_DATA, versionInfo.GetThreatDetectionDataVersion());

                                                                        //add Threat Detection Identities
                                                                        Object[] ideList = (object[])versionInfo.GetIDEList();
                                                                        // When no identity list is returned, the count row
                                                                        // shows the localized "none" text and the file-name
                                                                        // row is left out entirely.
                                                                        if (ideList == null)
                                                                        {
                                                                            items.Add(Resources.THREAT_DETECTION_IDENTITIES, Resources.NONE);
                                                                        }
                                                                        else
                                                                        {
                                                                            // The count row shows how many identity names came
                                                                            // back, for example "3".
                                                                            items.Add(Resources.THREAT_DETECTION_IDENTITIES, ideList.Length.ToString());

                                                                            //sort the list of threat detection identities alphabetically
                                                                            SortedList<string, string> sortedIDEList = new SortedList<string, string>();
                                                                            // SortedList orders the names with the default
                                                                            // string comparer. Because Add throws on a repeated
                                                                            // key, the names are expected to be distinct.
                                                                            foreach (string s in ideList)
                                                                            {
                                                                                sortedIDEList.Add(s, s);
                                                                            }

                                                                            //store the sorted list as a comma separated string
                                                                            StringBuilder sb = new StringBuilder();
                                                                            foreach (KeyValuePair<string, string> pair in sortedIDEList)
                                                                            {
                                                                                // A separator is written only once the builder
                                                                                // already holds text. Names a, b and c therefore
                                                                                // give "a", separator, "b", separator, "c": three
                                                                                // names, two separators.
                                                                                if (sb.Length > 0) sb.Append(Properties.Resources.NATLANG_LIST_SEPARATOR);
                                                                                sb.Append(pair.Value);
                                                                            }

                                                                            items.Add(Resources.THREAT_DETECTION_IDENTITY_FILES, sb.ToString());
                                                                        }

                                                                        items.Add(Resources.TOTAL_DETECTABLE_THREATS, versionInfo.GetTotalDetectableThreatCount());
                                                                        items.Add(Resources.SPAM_ENGINE_VERSION, versionInfo.GetSpamEngineVersion());
                                                                        items.Add(Resources.SPAM_DATA_VERSION, versionInfo.GetSpamDataVersion());
                                                                        items.Add(Resources.OPERATING_SYSTEM, versionInfo.GetOSVersion());
                                                                        items.Add(Resources.PROCESSOR, versionInfo.GetProcessorName());
                                                                        items.Add(Resources.PROCESSOR_DESCRIPTION, versionInfo.GetProcessorDescription());
                                                                        items.Add(Resources.NUMBER_OF_PROCESSORS, versionInfo.GetProcessorCount());
                                                                        items.Add(Resources.ADDRESS_WIDTH, versionInfo.GetProcessorAddressWidth());
                                                                        // The two memory figures fill the first and second
                                                                        // placeholders of the MEMORY_USED_OF_TOTAL_KB
                                                                        // pattern. Physical and virtual memory use the same
                                                                        // format.
                                                                        items.Add(Resources.PHYSICAL_MEMORY, string.Format(Resources.MEMORY_USED_OF_TOTAL_KB, versionInfo.GetFreePhysicalMemory(), versionInfo.GetAvailablePhysicalMemory()));
                                                                        items.Add(Resources.VIRTUAL_MEMORY, string.Format(Resources.MEMORY_USED_OF_TOTAL_KB, versionInfo.GetFreeVirtualMemory(), versionInfo.GetAvailableVirtualMemory()));
                                                                        items.Add(Resources.EXCHANGE_VERSION, versionInfo.GetExchangeServerVersion());
                                                                        items.Add(Resources.IIS_VERSION, versionInfo.GetIISVersion());
                                                                        items.Add(Resources.SYSTEM_DEFAULT_LANGUAGE, versionInfo.GetSystemDefaultLanguage());
                                                                        items.Add(Resources.USER_DEFAULT_LANGUAGE, versionInfo.GetUserDefaultLanguage());


                                                                        foreach (KeyValuePair<string, string> item in items)
                                                                        {
                                                                            // Each row puts the label, indented with
                                                                            // non-breaking spaces, in a left cell of half the
                                                                            // table width and the value in the right cell.
                                                                            header = header + "<tr><td align='left' valign='top' WIDTH='50%'>" +
                                                                                    "&nbsp; &nbsp; &nbsp; &nbsp; &nbsp; &nbsp" + item.Key + "</td><td> " +
                                                                                    item.Value + "</td></tr>";
                                                                        }

                                                                        header += "</table>";

                                                                        header += "</div>";
                                                                    }
                                                                    header += "</div>";

                                                                    // The lock is there because the callbacks may run on
                                                                    // different threads. If they do, fragments are
                                                                    // appended in the order they finish, which need not
                                                                    // match the server list.
                                                                    lock (serverHTMLs)
                                                                    {
                                                                        serverHTMLs.Add(header);
                                                                    }
                                                                }
                                                            });

                // The server-group name and database version lines come before all server blocks.
                html += string.Format(Resources.HELP_SERVER_GROUP_NAME, m_iAdminManager.ConnectedGroupName) + "<br>";
                html += string.Format(Resources.HELP_DATABASE, m_iAdminManager.ConnectedDBVersion) + "<br>";

                // Now do the actual loop in serial to build the html...
                foreach (string serverHTML in serverHTMLs)
                {
                    // The fragments are joined in the order they sit in serverHTMLs.
                    html += serverHTML;
                }
                html += "</body></html>";

                // Setting DocumentText replaces the whole page. The WebBrowser control loads it
                // asynchronously, so Document may not show the new content straight away.
                webBrowser1.DocumentText = html;
            }
            finally
            {
                // This runs whether or not the report was built, so the cursor and progress dialog
                // never stay stuck.
                this.Cursor = Cursors.Default;
                progressDialog.StopProgressDialog();
            }
        }

        void IResultPane.OnHide()
        {
            // Hiding the pane passes the admin manager to CheckConfigChange.SaveConfig. This
            // depends on Initialise having run.
            CheckConfigChange.SaveConfig(m_iAdminManager);
        }

        void IResultPane.OnShow()
        {
            // Every show rebuilds the report from scratch, so all servers are queried again each
            // time the pane appears.
            RefreshControl();
        }

        private void RefreshControl()
        {
            InitialiseHelpAndInformation();
        }

        #endregion

        public HelpAndInformationPane()
        {
            // SetFontSize is applied to this control before InitializeComponent creates and lays
            // out the child controls.
            Manipulations.SetFontSize(this);
            InitializeComponent();
            // Width and Height are read after the resources have been applied. Both are scaled by
            // PaneSize.scrollWidth and truncated to int, so an 800 by 600 pane with a factor of
            // 1.5 gets a minimum scroll area of 1200 by 900.
            AutoScrollMinSize = new Size((int)(Width * PaneSize.scrollWidth), (int)(Height * PaneSize.scrollWidth));
        }

        /// <summary>
        /// Handle multi link clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tocPanelItemMultiLink1_Link1Clicked(object sender, EventArgs e)
        {
            // ShowHelp with only a URL string opens that address. Each of the three links opens
            // its own resource URL.
            Help.ShowHelp(this, Resources.URL_EVTENIA_WEBSITE);
        }

        private void tocPanelItemMultiLink1_Link2Clicked(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Resources.URL_EVTENIA_THREAT_LIBRARY);
        }

        private void tocPanelItemMultiLink1_Link3Clicked(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Resources.URL_EVTENIA_TECHNICAL_SUPPORT);
        }
        /// <summary>
        /// On btnPrint Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            //show print dialog
            webBrowser1.ShowPrintDialog();
        }
        /// <summary>
        /// On btnCopy Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Only the plain text of the body goes to the clipboard, not the HTML markup. This
            // needs a document to be loaded in the browser.
            Clipboard.SetText(webBrowser1.Document.Body.InnerText);
        }

        /// <summary>
        /// Help Button - to view help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tocPanelItem1_OnTOCClicked(object sender, EventArgs e)
        {
            // Opens the help file found by HelpFileUtils at the topic named by the WelcomeHelpPage
            // resource.
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.WelcomeHelpPage);
        }
        /// <summary>
        /// To export the file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Both are declared outside the try so the finally block can close whichever of them
            // was created.
            FileStream file = null;
            StreamWriter sw = null;

            try
            {
                //Extract only the Body Text to be exported and copied. Avoid extracting the foot contents.
                HtmlDocument htmlDoc = webBrowser1.Document;
                // The body is read before the dialog opens. The exported text is always the page
                // as it stood when Export was clicked.
                HtmlElement headBody = htmlDoc.Body;
                //add the extension .txt if it is not specified by the user
                saveFileDlg.DefaultExt = Properties.Resources.HELPEXPORT_DEFAULT_EXTENSION_TXT;
                saveFileDlg.AddExtension = true;
                if (saveFileDlg.ShowDialog() == SWF.DialogResult.OK)
                {
                    // OpenFile opens or creates the chosen file. If the stream cannot be written
                    // to, nothing is written.
                    Stream fileToSave = saveFileDlg.OpenFile();
                    if (fileToSave.CanWrite)
                    {
                        file = (FileStream)fileToSave;
                        sw = new StreamWriter(file);
                        sw.Write(headBody.InnerText);
                        // Flushing pushes the buffered text to the file before the finally block
                        // closes the streams.
                        sw.Flush();
                    }
                }
            }
            catch (System.UnauthorizedAccessException usa)
            {
                String TrackStack = usa.StackTrace;
                // Access-denied errors get their own message. Every other exception type below
                // shows the same generic file-error message.
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_ERROR_ACCESS_DENIED);
            }
            catch (System.ObjectDisposedException ode)
            {
                String TrackStack = ode.StackTrace;
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_UNKOWN_ERROR);
            }
            catch (System.InvalidOperationException ioe)
            {
                String TrackStack = ioe.StackTrace;
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_UNKOWN_ERROR);
            }
            catch (System.NotSupportedException no)
            {
                String TrackStack = no.StackTrace;
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_UNKOWN_ERROR);
            }
            catch (System.IO.IOException io)
            {
                String TrackStack = io.StackTrace;
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_UNKOWN_ERROR);
            }
            catch (System.Exception ex)
            {
                String TrackStack = ex.StackTrace;
                PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_UNKOWN_ERROR);
            }
            finally
            {
                // Closing happens writer first, then file. Any error while closing is swallowed so
                // it cannot replace an error message already shown to the user.
                try
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                    if (file != null)
                    {
                        file.Close();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
