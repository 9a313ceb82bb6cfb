/*
 * A settings page that shows a single resource-driven label and plugs into the settings dialog
 * through ISettingsPage, returning itself as the dialog's control.
 */
using System.Windows.Forms;
using System.Threading;
using Evtenia.Utils;

namespace PMAdminControls
{    
    public partial class AntiVirusSettingsPage : UserControl, ISettingsPage
    {
        private IAdminConfigProvider iAdminConfigProvider = null;

        /// <summary>
        /// Default Constructor
        /// </summary>           
        public AntiVirusSettingsPage(IAdminConfigProvider iACP)
        {
            // Copies the regional culture into the calling thread's UI culture before
            // InitializeComponent, so ApplyResources picks the label text for that culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            PMAdminControls.Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
            iAdminConfigProvider = iACP;            
        }                                
        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }        

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {            
        }
        #endregion
    }
}
