using System.Resources;
using PMAdminControls.Utils;
using System.Windows.Forms;

namespace PMAdminControls.CustomControls
{
    /// <summary>
    /// Displays SMTP connection info.
    /// </summary>
	public partial class SMTPConnection : UserControl
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="SMTPConnection"/> class.
        /// </summary>
        public SMTPConnection()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            this.InitializeComponent();
        }
        private void OutputUpdateCallbackSetLabels(TextBox label, string newVal)
        {
            label.Text = newVal;
        }
        private delegate void OutputUpdateDelegateSetLabel(TextBox label, string newVal);

        /// <summary>
        /// Sets the amount of blocked Hosts in the given connection label.
        /// </summary>
        /// <param name="val">The value.</param>
        public void SetlblBlockedHostsCount(string val)
        {
            if (lblBlockedHostsCount.InvokeRequired)
            {
                lblBlockedHostsCount.BeginInvoke(new OutputUpdateDelegateSetLabel(OutputUpdateCallbackSetLabels), new object[] { lblBlockedHostsCount, val });
            }
            else
            {
                lblBlockedHostsCount.Text = val;
            }
        }

        /// <summary>
        /// Sets the amount of blocked Senders in the given connection label.
        /// </summary>
        /// <param name="val">The value.</param>
        public void SetlblBlockedSendersCount(string val)
        {
            if (lblBlockedSendersCount.InvokeRequired)
            {
                lblBlockedSendersCount.BeginInvoke(new OutputUpdateDelegateSetLabel(OutputUpdateCallbackSetLabels), new object[] { lblBlockedSendersCount, val });
            }
            else
            {
                lblBlockedSendersCount.Text = val;
            }
        }
        /// <summary>
        /// Sets the amount of rejected recipients in the given conection label.
        /// </summary>
        /// <param name="val">The value.</param>
        public void SetlblRejectedRecipientsCount(string val)
        {
            if (lblRejectedRecipientsCount.InvokeRequired)
            {
                lblRejectedRecipientsCount.BeginInvoke(new OutputUpdateDelegateSetLabel(OutputUpdateCallbackSetLabels), new object[] { lblRejectedRecipientsCount, val });
            }
            else
            {
                lblRejectedRecipientsCount.Text = val;
            }
        }
	}
}
