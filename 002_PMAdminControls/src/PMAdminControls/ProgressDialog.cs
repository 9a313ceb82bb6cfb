using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Utils;
using System.Runtime.InteropServices;

namespace PMAdminControls
{
    public class ProgressDialog : System.Windows.Forms.Form
    {
        [DllImport("user32.dll")] private static extern IntPtr GetSystemMenu(IntPtr hwnd, int revert);
        [DllImport("user32.dll")] private static extern int GetMenuItemCount(IntPtr hmenu);
        [DllImport("user32.dll")] private static extern int RemoveMenu(IntPtr hmenu, int npos, int wflags);        
        [DllImport("user32.dll")] private static extern int DrawMenuBar(IntPtr hwnd);
        
        private const int MF_BYPOSITION = 0x400;
        private const int MF_DISABLED = 0x2;

        public ProgressDialog()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            Manipulations.SetFontSize(this);
            
            InitializeComponent();

            try
            {
            IntPtr hmenu = GetSystemMenu(this.Handle, 0);
            int cnt = GetMenuItemCount(hmenu);
            RemoveMenu(hmenu, cnt - 1, MF_BYPOSITION | MF_DISABLED);
            RemoveMenu(hmenu, cnt - 2, MF_BYPOSITION | MF_DISABLED);
            
            DrawMenuBar(this.Handle);
            }
            catch (TypeLoadException) // no user32 (Mono): the system menu keeps its items
            {
            }

            progressBar1.Value = progressBar1.Minimum;
            this.Update();
        }

        /// <summary>
        /// Aktuellen Fortschrittsbalken um n-Schritte vorruecken
        /// </summary>
        /// <param name="uiStep">Entspricht lt. Microsoft einer unskalierten Fortschritts- position auf dem Fortschrittsbalken. Z. B. wenn der Fortschrittsbalken in 100 Schritte eingeteilt ist und dialog bei 75% der aktuellen Arbeit ist, ist
        /// nFortschritt gleich 75</param>
  		public void Advance(uint uiStep)
		{
		    this.progressBar1.Value = (int)Math.Min((long)this.progressBar1.Value + uiStep, (long)this.progressBar1.Maximum);
		}
            
        public string Message
        {
            set { label1.Text = value; }
        }
        
        #region Vom Designer generierter Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    
    	#region Data-Members
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;    
    	#endregion
    }
}
