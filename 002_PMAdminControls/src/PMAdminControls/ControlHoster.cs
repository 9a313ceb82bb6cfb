using System;
using System.Threading;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;

using Evtenia.Utils;
using PMAdminControls.Utils;
using PMAdminControls.Properties;

namespace PMAdminControls
{
	[ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("88FF5EC5-923F-454B-A133-B96284931D6F")]
    public partial class ControlHoster : Control, IControlHoster, IResultPane 
	{
        //store reference to the AdminManager object in here
        IAdminManager m_iAdminManager;
        
        public ControlHoster():base()
        {
            // To change the UI dynamically according to set culture in control panel's regional settings
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            Manipulations.SetFontSize(this);
            InitializeComponent();
        }
		
        private Dictionary<string, Control> m_MapControls = new Dictionary<string, Control>();
        
		#region IControlHoster Members

		void IControlHoster.OnShow(string sClsidControl)
		{
            // To change the UI dynamically according to set culture in control panel's regional settings
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
			Trace.LogInf( string.Format( "In ControlHoster.IControlHoster.OnShow({0})", sClsidControl ) );

			try
			{
                if (null == m_iAdminManager)
                {
                    throw new Exception("Initialise() must be called before OnShow()");
                }
            
                //initialisation of controls and refresh from server will happen when
                //selecting a node in the TreeView.
                //so hitting F5 for refresh will have no effect when a mmc sub node frame is
                //displayed.
                if (sClsidControl == "_E9B1FC82_09C4_4e1f_8D3F_C1E1189469AC_")
                {
                    foreach (Control hosted in m_MapControls.Values)
                    {
                        hosted.Dispose();
                    }
                    m_MapControls.Clear();
                    return; //Welcome message does not implemnet IAdminControl
                }
            
                Control control = null;
                if (m_MapControls.ContainsKey(sClsidControl))
                {
                    control = m_MapControls[sClsidControl];
                }
                else
                {
                    Guid g = new Guid(sClsidControl);
                    object o = Com.CreateObject(g, null);
                    control = (Control)o;

                    if (control is IResultPane)
                    {
                        //do the initialisation for that object
                        ((IResultPane)control).Initialise(m_iAdminManager);
                    }    
                    control.Dock = DockStyle.Fill;
                    control.Parent = this;
                    
                    //store in the map for refreshing (F5)
                    m_MapControls.Add(sClsidControl,control);
                }
                control.Show();
                if (control is IResultPane)
                {
                    //send IAdminConfig.RefreshFromServer
                    ((IResultPane)control).OnShow(); // do the refresh
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                throw new COMException("Lost connection with the server :-(",-2147467259); 
            }
            catch (Exception exception)
            {
                PMMessageBox.ShowError(exception.ToString());
                throw;
            }
        }

        void IControlHoster.OnHide( string sClsidControl )
        {
            // To change the UI dynamically according to set culture in control panel's regional settings
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Trace.LogInf( string.Format( "In ControlHoster.IControlHoster.OnHide({0})", sClsidControl) );
            
            try
            {
                if (m_MapControls.ContainsKey(sClsidControl))
                {
                    Control control = m_MapControls[sClsidControl];
                    if(control is IResultPane)
                    {
                        ((IResultPane)control).OnHide();
                    }
                    control.Hide();
                }
                else
                {
                    // If the control is not initialized 
                    Trace.LogInf(string.Format("OnHide({0}) called on an uninitialised control.", sClsidControl));
                }
            }
            catch (Exception exception)
            {
                PMMessageBox.ShowError(exception.ToString());
                throw;
            }
        }
		
		#endregion

		#region IResultPane Members

        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            // To change the UI dynamically according to set culture in control panel's regional settings
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Trace.LogInf("In ControlHoster.IResultPane.Initialise()");
            m_iAdminManager = iAdminManager;
        }

        // ResultPane Events are not yet implemented
        
        void IResultPane.OnHide()
        {
        }

        void IResultPane.OnShow()
        {
        }

		#endregion
    }
}
