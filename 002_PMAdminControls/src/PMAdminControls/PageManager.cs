/*
 * Static entry points that each build a SettingsDialog, add one or two settings pages with
 * resource titles, show it modally and then dispose it. Every page is built from the
 * IAdminConfigProvider or IAdminManager the caller passes in, except the alert configuration page,
 * which takes no argument. Each call blocks the caller until the user closes the dialog. The two
 * alert pages share one dialog built by a private helper, and the two users-and-groups overloads
 * report whether the user confirmed. The directory server and custom users-and-groups methods
 * catch lost-connection exceptions.
 */
using System.Windows.Forms;
using Evtenia.Utils;
using autoconfigLib;

namespace PMAdminControls
{
    /// <summary>
    /// This class is used to instantiate the PM Admin Dialog boxes
    /// </summary>
    public static class PageManager
    {             
        /// <summary>
        /// ShowDialog blocks until the user closes the form. A form shown modally is not disposed
        /// when it closes, so Dispose here releases its window handle and the hosted page.
        /// </summary>
        internal static void ShowTrustedRelaysPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new TrustedRelaysPage(iACP), Properties.Resources.TRUSTED_RELAYS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }         
        
        /// <summary>
        /// Like the other IAdminManager methods, this passes the manager straight to the page
        /// constructor instead of a config provider.
        /// </summary>
        internal static void ShowRecipientValidationAndDHAPage(IAdminManager iAdminManager)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new RecipientValidationAndDhaPage(iAdminManager), Properties.Resources.RECIPIENT_VALIDATION_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();            
        }    
        
        internal static void ShowBlockListPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            // The same BlockListPage class serves both lists. IP_SENDER_LIST.Blocked here and
            // IP_SENDER_LIST.Allowed in ShowAllowedSendersPage choose the variant, and each has
            // its own title.
            pageManager.AddPage(new BlockListPage(iACP, IP_SENDER_LIST.Blocked), Properties.Resources.BLOCK_LIST_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        internal static void ShowBlockListAdvancedPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new BlockListAdvancedPage(iACP), Properties.Resources.BLOCK_LIST_ADVANCED_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        } 
        
        internal static void ShowAdministratorAlertsAddressesPage(IAdminConfigProvider iACP)
        {            
            SettingsDialog pageManager = CreateAdminAlertAddressesAndMessageTemplatesDlg(iACP);
            // Both alert entry points get the same two-page dialog from the helper, addresses page
            // added first and templates second. This method and ShowAlertMessageTemplates differ
            // only in the SelectedPage value (1 here, 2 there) set before showing.
            pageManager.SelectedPage = 1;
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        internal static void ShowAlertMessageTemplates(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = CreateAdminAlertAddressesAndMessageTemplatesDlg(iACP);
            pageManager.SelectedPage = 2;
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        /// <summary>
        /// Builds the alert dialog but neither shows nor disposes it. The caller owns the returned
        /// form and must call ShowDialog and then Dispose.
        /// </summary>
        private static SettingsDialog CreateAdminAlertAddressesAndMessageTemplatesDlg(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new AdministratorAlertsAddressesPage(iACP), Properties.Resources.EMAIL_ADDRESSES_PAGE_NAME);
            pageManager.AddPage(new AlertTemplatesPage(iACP), Properties.Resources.ALERT_TEMPLATE_PAGE_NAME);
            // This overrides the dialog's caption, whereas the single-page methods leave the
            // caption at its default.
            pageManager.Text = Properties.Resources.ALERT_CONFIGURATION;
            return pageManager;
        }
        
        internal static void ShowSMTPAntiVirusSettingsPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            // The SMTP antivirus dialog reuses the Exchange store scan page. Only
            // SVX_SCAN_PAGE_TYPE.Antivirus sets it apart, whereas
            // ShowExchangeStoreAntiVirusSettingsPage passes Exchange to the same class.
            pageManager.AddPage(new ExchangeStoreScanSettingsPage(iACP, SVX_SCAN_PAGE_TYPE.Antivirus), Properties.Resources.ANTI_VIRUS_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        
        internal static void ShowExchangeStoreAntiVirusSettingsPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            // The store selection page comes first and the scan page second, both built on the
            // same provider, under the store scan settings caption.
            pageManager.AddPage(new ExchangeStoreSettingsPage(iACP), Properties.Resources.STORES_PAGE_NAME);
            pageManager.AddPage(new ExchangeStoreScanSettingsPage(iACP, SVX_SCAN_PAGE_TYPE.Exchange), Properties.Resources.SCAN_PAGE_NAME);
            pageManager.Text = Properties.Resources.STORE_SCAN_SETTINGS;
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
        
        internal static void ShowAntiSpamSettingsPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new AntiSpamSettingsPage(iACP), Properties.Resources.ANTI_SPAM_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        } 
               
        internal static void ShowAllowedSendersPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            // Same class as the block list page, switched to the allowed list by
            // IP_SENDER_LIST.Allowed.
            pageManager.AddPage(new BlockListPage(iACP, IP_SENDER_LIST.Allowed), Properties.Resources.ALLOW_LIST_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        } 
        
        internal static void ShowDisclaimerSettingsPage(IAdminConfigProvider iACP)
        {            
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new DisclaimerSettingsPage(iACP), Properties.Resources.DISCLAIMER_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        internal static void ShowRoutingPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new RoutingPage(iACP), Properties.Resources.ROUTING_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        internal static void ShowOutbreakSettingsPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new OutbreakSettingsPage(iACP), Properties.Resources.OUTBREAK_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
        
        internal static void ShowSubjectTagsAndXHeadersPage(IAdminManager iAdminManager)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new SubjectTagsAndXHeadersPage(iAdminManager), Properties.Resources.EMAIL_TAGGING_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
        
        internal static void ShowLogSettingsPage(IAdminManager iAdminManager)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new LogSettingsPage(iAdminManager), Properties.Resources.LOG_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
        
        internal static void ShowQuarantineSettingsPage(IAdminManager iAdminManager)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new QuarantineSettingsPage(iAdminManager), Properties.Resources.QUARANTINE_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        internal static void ShowCustomerFeedbackPage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new CustomerFeedbackPage(iACP), Properties.Resources.CUSTOMER_FEEDBACK_PROGRAM);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
        
        internal static void ShowDirectoryServerPage(IAdminManager iAdminManager)
        {
            // InitialiseData runs before the dialog exists. If it throws
            // LostServerConnectionException, nothing is shown, and the empty catch returns
            // quietly. It also does so if that exception comes out of ShowDialog.
            try
            {
                DirectoryServerPage page = new DirectoryServerPage();
                page.InitialiseData(iAdminManager);

                // The using block disposes the dialog on both normal return and exceptions, so no
                // separate Dispose call follows.
                using (SettingsDialog pageManager = new SettingsDialog())
                {
                    pageManager.AddPage(page, "Active Directory");
                    pageManager.ShowDialog();
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
            }
        }

        internal static void ShowCustomUsersAndGroupsPage(IAdminManager iAdminManager)
        {
            try
            {
                SettingsDialog pageManager = new SettingsDialog();
                // Makes the dialog resizable, with a size grip and a maximize button but no
                // minimize button, before the page is added.
                pageManager.MaximizeBox = true;
                pageManager.MinimizeBox = false;
                pageManager.SizeGripStyle = SizeGripStyle.Show;
                pageManager.AddPage(new CustomUsersAndGroupsPage(iAdminManager), Properties.Resources.CUSTOM_USERS_AND_GROUPS_PAGE_NAME);
                pageManager.FormBorderStyle = FormBorderStyle.Sizable;
                pageManager.Refresh();
                pageManager.ShowDialog();
                // A LostServerConnectionException thrown by the page constructor or ShowDialog
                // jumps past this call to the empty catch. The method then returns without showing
                // or reporting anything.
                pageManager.Dispose();
            }
            catch (AdminManager.LostServerConnectionException)
            {
            }          
        }     
        
        /// <summary>
        /// Shows the Alert Configuration page.
        /// </summary>
        internal static void ShowAlertConfigurationPage()
        {
            SettingsDialog pageManager = new SettingsDialog();
            // The only page here constructed with no provider or manager argument.
            pageManager.AddPage(new AlertConfigurationPage(), Properties.Resources.ALERT_CONFIGURATION_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }


        internal static void ShowQuarantineMessageSourcePage(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new QuarantineMessageSourcePage(iACP), Properties.Resources.DIGEST_EMAIL_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }

        internal static void ShowContentFilteringSettings(IAdminConfigProvider iACP)
        {
            SettingsDialog pageManager = new SettingsDialog();
            pageManager.AddPage(new ContentFilteringSettings(iACP), Properties.Resources.CONTENT_FILTERING_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
        
        
        /// <summary>
        /// Returns true only when the dialog closes with DialogResult.OK; Cancel or any other
        /// result gives false. The using block disposes the dialog after the result has been read,
        /// even though the return sits inside it.
        /// </summary>
        internal static bool ShowUsersAndGroupsIntermediateDialog(IAction action, IAdminManager iAdminManager)
        {
            using (SettingsDialog pageManager = new SettingsDialog())
            {
                pageManager.MaximizeBox = true;
                pageManager.MinimizeBox = false;
                pageManager.SizeGripStyle = SizeGripStyle.Show;
                pageManager.AddPage(new UsersAndGroupsIntermediateDialog(action, iAdminManager), Properties.Resources.USERS_AND_GROUPS_PAGE_NAME);
                pageManager.FormBorderStyle = FormBorderStyle.Sizable;
                return (pageManager.ShowDialog() == DialogResult.OK);
            }
        }        
        
        /// <summary>
        /// Overload for disclaimer actions. The dialog setup is the same as the IAction version;
        /// only the action type handed to UsersAndGroupsIntermediateDialog differs.
        /// </summary>
        internal static bool ShowUsersAndGroupsIntermediateDialog(IDisclaimerAction action, IAdminManager iAdminManager)
        {
            using (SettingsDialog pageManager = new SettingsDialog())
            {
                pageManager.MaximizeBox = true;
                pageManager.MinimizeBox = false;
                pageManager.SizeGripStyle = SizeGripStyle.Show;
                pageManager.AddPage(new UsersAndGroupsIntermediateDialog(action, iAdminManager), Properties.Resources.USERS_AND_GROUPS_PAGE_NAME);
                pageManager.FormBorderStyle = FormBorderStyle.Sizable;
                return (pageManager.ShowDialog() == DialogResult.OK);
            }
        }

        internal static void ShowReportSettingsPage(IAdminManager iAdminManager)
        {
            SettingsDialog pageManager = new SettingsDialog();
            // The report settings dialog hosts the housekeeping page, built from the admin
            // manager, under the report settings title.
            pageManager.AddPage(new ReportSettingsHousekeepingPage(iAdminManager), Properties.Resources.REPORT_SETTINGS_PAGE_NAME);
            pageManager.ShowDialog();
            pageManager.Dispose();
        }
	
    }
}
