/*
 * Shows a table of contents of configuration pages beside a task pane with save, revert, export,
 * import and help actions. IResultPane.Initialise stores the admin manager that every click
 * handler and OnHide use, so it must run before the user can click anything. Each contents item
 * opens a page through PageManager, passing either the manager or its admin config provider.
 * Export writes four XML strings from the back-end config into a chosen folder. Import reads three
 * of those files back and hands them to the manager in one call. Painting copies a cached bitmap
 * that is thrown away on every resize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using PMAdminControls;
using Shell32;

namespace PMAdminControls
{
    // COM class ID
    [System.Runtime.InteropServices.Guid("69F11770-00D0-4D13-B846-9A635A756FD1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class SystemConfigurationTocPane : UserControl, IResultPane
    {
        /// <summary>
        /// Set only in IResultPane.Initialise; every handler below and OnHide dereference it, so
        /// they depend on Initialise having run first.
        /// </summary>
        IAdminManager m_iAdminManager;

        // Buffer to stop the controls flashing during resize
        private Bitmap _backBuffer;

        public SystemConfigurationTocPane()
        {
            // Copies the thread's culture into its UI culture before InitializeComponent, so
            // resources.ApplyResources loads the localized resources for that culture; the change
            // applies to the whole UI thread, not just this control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);

            // Creates and sizes the controls from resources, so it must come before the lines
            // below that read splitContainer1.Width and the Panel1 size to set the splitter
            // distance and scroll minimum as fractions from Utils.PaneSize; for example, a width
            // of 800 with a fraction of 0.25 puts the splitter at 200.
            InitializeComponent();

		// The Shell object serves as the folder picker for both export and import; its
		// BrowseForFolder returns null when the user cancels, which both handlers check.
		folderBrowserDialog1 = new Shell32.ShellClass();

            //Initialising the splitter - the ratio of the left and right panels//
		splitContainer1.SplitterDistance = (int)(splitContainer1.Width * Utils.PaneSize.width);

		//Changing the scroll width of the result pane
            splitContainer1.Panel1.AutoScrollMinSize = new Size((int)(splitContainer1.Panel1.Width * Utils.PaneSize.scrollWidth), (int)(splitContainer1.Panel1.Height * Utils.PaneSize.scrollWidth));
        }

        /// <summary>
        /// Double buffering.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // create a drawing surface
            if (_backBuffer == null)
                _backBuffer = new Bitmap(ClientSize.Width, ClientSize.Height);

            // Nothing is drawn into the buffer between creating and disposing this surface, so the
            // bitmap is copied to the control's origin exactly as it stands.
            Graphics graphicsSurface = Graphics.FromImage(_backBuffer);

            // draw the back buffer
            graphicsSurface.Dispose();
            e.Graphics.DrawImageUnscaled(_backBuffer, 0, 0);
            // Runs after the copy, so Paint handlers draw on top of the buffer image.
            base.OnPaint(e);
        }

        /// <summary>
        /// Double buffering.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Double buffering.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Dropping the buffer here makes the next OnPaint allocate one that matches the new
            // ClientSize.
            if (_backBuffer != null)
            {
                _backBuffer.Dispose();
                _backBuffer = null;
            }
            base.OnSizeChanged(e);
        }

        #region IResultPane Members

        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            m_iAdminManager = iAdminManager;

            // Rows 0 and 4 share 40 percent either way, so the other rows keep their size; without
            // SMTP, row 0 (routing and subject tag) collapses to 0 and row 4 gets all 40 percent.
            // Recipient validation, the only item in row 4, is then hidden.
            if (m_iAdminManager.ServerHasSMTPCapability())
            {
                tableLayoutPanel1.RowStyles[0] = new RowStyle(SizeType.Percent, 20F);
                tableLayoutPanel1.RowStyles[4] = new RowStyle(SizeType.Percent, 20F);
            }
            else
            {
                tableLayoutPanel1.RowStyles[0] = new RowStyle(SizeType.Percent, 0F);
                tableLayoutPanel1.RowStyles[4] = new RowStyle(SizeType.Percent, 40F);
                tocPanelRecipientValidation.Visible = false;
            }
        }

        void IResultPane.OnHide()
        {
            // Leaving the pane hands the manager to CheckConfigChange.SaveConfig.
            Utils.CheckConfigChange.SaveConfig(m_iAdminManager);
        }

        void IResultPane.OnShow()
        {
        }

        #endregion IResultPane Members

        private void taskItemRevert_Click(object sender, EventArgs e)
        {
            Utils.Config.RevertChanges(this, m_iAdminManager);
        }

        private void taskItemSave_Click(object sender, EventArgs e)
        {
            Utils.Config.SaveChanges(this, m_iAdminManager);
        }

        /// <summary>
        /// Routing, alerts, outbreak and customer feedback take the config provider, while the
        /// other pages take the whole manager, matching each PageManager method's parameter.
        /// </summary>
        private void tocPanelRouting_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowRoutingPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void tocPanelAlertConfig_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowAdministratorAlertsAddressesPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void tocPanelOutbreakSettings_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowOutbreakSettingsPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void tocPanelSubjectTag_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowSubjectTagsAndXHeadersPage(m_iAdminManager);
        }

        private void tocPanelQuarantine_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowQuarantineSettingsPage(m_iAdminManager);
        }

        private void tocPanelReportSettings_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowReportSettingsPage(m_iAdminManager);
        }

        private void tocPanelLogSettings_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowLogSettingsPage(m_iAdminManager);
        }

        private void tocPanelCustomerFeedback_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowCustomerFeedbackPage(m_iAdminManager.GetAdminConfigProvider());
        }

        private void tocPanelRecipientValidation_OnTOCClicked(object sender, EventArgs e)
        {
            PageManager.ShowRecipientValidationAndDHAPage(m_iAdminManager);
        }

        private void taskItemExport_Click(object sender, EventArgs e)
        {
            // The control's handle is passed as the dialog's parent, with no option flags and the
            // default root.
            Folder folder = folderBrowserDialog1.BrowseForFolder((int)this.Handle, Properties.Resources.CHOOSE_FOLDER_SAVE_CONFIG_FILES, 0, 0);

            if (folder == null)
                return;

            // Folder2.Self gives the FolderItem whose Path is the file-system path of the chosen
            // folder.
            FolderItem folderItemSelected = (folder as Folder2).Self;

            string selectedFolderPath = folderItemSelected.Path;

            // The warning appears if any one of the four files already exists. Its default button
            // is No, so pressing Enter keeps the existing files.
            if (File.Exists(selectedFolderPath + @"\StoreConfig.xml") ||
                File.Exists(selectedFolderPath + @"\GeneralConfig.xml") ||
                File.Exists(selectedFolderPath + @"\LocalConfig.xml") ||
                File.Exists(selectedFolderPath + @"\SMTPConfig.xml"))
            {
                DialogResult result = MessageBox.Show(this,
                    Properties.Resources.CONFIG_EXPORT_FILE_EXISTS,
                    Properties.Resources.PRODUCT_NAME,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button2);

                if (result == DialogResult.No)
                    return;
            }

            // Files are written in the order Store, General, Local, SMTP. If one write throws, the
            // files already written stay and the rest are skipped, and the full exception text is
            // shown.
            try
            {
                ExportConfigToFile(selectedFolderPath + @"\StoreConfig.xml", m_iAdminManager.GetAdminConfigProvider().BackEndConfig.ExchangeStoreConfig.XML);
                ExportConfigToFile(selectedFolderPath + @"\GeneralConfig.xml", m_iAdminManager.GetAdminConfigProvider().BackEndConfig.GeneralConfig.XML);
                ExportConfigToFile(selectedFolderPath + @"\LocalConfig.xml", m_iAdminManager.GetAdminConfigProvider().BackEndConfig.LocalConfig.XML);
                ExportConfigToFile(selectedFolderPath + @"\SMTPConfig.xml", m_iAdminManager.GetAdminConfigProvider().BackEndConfig.SmtpConfig.XML);
            }
            catch (Exception ex)
            {
                Utils.PMMessageBox.ShowError(Properties.Resources.PANE_SYSTOC_ERROR_EXPORTING_CONFIG, ex.ToString());
            }
        }

        /// <summary>
        /// StreamWriter creates or overwrites the file and writes UTF-8 by default.
        /// </summary>
        private void ExportConfigToFile(string filePath, string xml)
        {
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                sw.Write(xml);
            }
        }

        private void taskItemImport_Click(object sender, EventArgs e)
        {
            try
            {
                Folder folder = folderBrowserDialog1.BrowseForFolder((int)this.Handle, Properties.Resources.CHOOSE_FOLDER_LOAD_CONFIG_FILES, 0, 0);

                if (folder == null)
                    return;

                FolderItem folderItemSelected = (folder as Folder2).Self;

                string selectedFolderPath = folderItemSelected.Path;

                // if there are no config files present in the folder alert the user and exit
                if (!File.Exists(selectedFolderPath + @"\GeneralConfig.xml") &&
                    !File.Exists(selectedFolderPath + @"\StoreConfig.xml") &&
                    !File.Exists(selectedFolderPath + @"\SMTPConfig.xml"))
                {
                    Utils.PMMessageBox.ShowError(String.Format(Properties.Resources.CONFIG_IMPORT_FILE_MISSING, selectedFolderPath));
                    return;
                }

                // Reached only when at least one file exists. If some of the three are missing,
                // the prompt defaults to No; when all three are present, a different prompt
                // defaults to Yes. LocalConfig.xml is never checked or read during import, so it
                // is not restored.
                if (!File.Exists(selectedFolderPath + @"\GeneralConfig.xml") ||
                    !File.Exists(selectedFolderPath + @"\StoreConfig.xml") ||
                    !File.Exists(selectedFolderPath + @"\SMTPConfig.xml"))
                {
                    DialogResult partialConfigFilesPresentResult = MessageBox.Show(this,
                        Properties.Resources.CONFIG_IMPORT_FILE_MISSING_OVERWRITE_EXISTING,
                        Properties.Resources.PRODUCT_NAME,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button2);

                    if (partialConfigFilesPresentResult == DialogResult.No)
                        return;
                }
                else
                {
                    DialogResult result = MessageBox.Show(this,
                        Properties.Resources.CONFIG_IMPORT_FILE_MISSING_OVERWRITE_ALL,
                        Properties.Resources.PRODUCT_NAME,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk,
                        MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.No)
                        return;
                }

                string backendGeneralConfig;
                string backendStoreConfig;
                string smtpConfig;

                // A missing file yields an empty string, so a partial import passes "" for the
                // absent parts to ImportNonLocalConfig.
                ImportConfigFromFile(selectedFolderPath + @"\StoreConfig.xml", out backendStoreConfig);
                ImportConfigFromFile(selectedFolderPath + @"\GeneralConfig.xml", out backendGeneralConfig);
                ImportConfigFromFile(selectedFolderPath + @"\SMTPConfig.xml", out smtpConfig);

                // The wait cursor is set only after the files are read. The finally block restores
                // the default cursor on every exit, including the early returns above.
                Cursor = Cursors.WaitCursor;
                m_iAdminManager.ImportNonLocalConfig(backendGeneralConfig, backendStoreConfig, smtpConfig);
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // this exception has been handled by the admin manager
            }
            catch (Exception ex)
            {
                Utils.PMMessageBox.ShowError(Properties.Resources.PANE_SYSTOC_ERROR_IMPORTING_CONFIG, ex.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only UnauthorizedAccessException is handled here, by showing an access-denied message
        /// and returning an empty string. Any other read error propagates to the general catch in
        /// taskItemImport_Click.
        /// </summary>
        private void ImportConfigFromFile(string filePath, out string config)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        config = sr.ReadToEnd();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    Utils.PMMessageBox.ShowError(Properties.Resources.FILE_ERROR_ACCESS_DENIED);
                    config = "";
                }
            }
            else
                config = "";
        }

        private void taskItemGetHelp_Click(object sender, EventArgs e)
        {
            m_iAdminManager.ShowContextHelp();
        }

        private void form_Load(object sender, EventArgs e)
        {
            // On Load, after InitializeComponent has placed them, Save and Revert are stretched to
            // the expando's display width minus a 12-pixel margin from their left edge; for
            // example, a width of 200 and a left of 10 gives 178.
            taskItemSave.Width = expando2.DisplayRectangle.Width - 12 - taskItemSave.Bounds.Left;
            taskItemRevert.Width = expando2.DisplayRectangle.Width - 12 - taskItemRevert.Bounds.Left;
        }
    }
}
