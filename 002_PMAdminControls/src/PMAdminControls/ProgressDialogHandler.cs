using System.Threading;
using System.Windows.Forms;

namespace PMAdminControls
{
    public class ProgressDialogHandler
    {
        #region Konstruktoren und Destruktor

        public ProgressDialogHandler()
        {
            m_uiIntervalms = 100;
            m_uiProgressStep = 5;
            m_fSlowDownFactor = 1.15f;
            m_strTitle = "";
            m_strText = "";
            m_bShutdown = false;
            m_workerThread = null;
        }

        #endregion

        #region Sonstige Methoden

        public void StartProgressDialog()
        {
            // Only one progress dialog can be displayed
            if (m_workerThread == null)
            {
                m_bShutdown = false;
                m_shutdownEvent.Reset();
                m_workerThread = new Thread(new ThreadStart(this.NewUIThread));
                m_workerThread.Start();
            }
        }

        public void StopProgressDialog()
        {
            // Only one thread can be active
            if (m_workerThread != null)
            {
                m_bShutdown = true;
                m_shutdownEvent.Set();
                m_workerThread.Join();
                m_workerThread = null;
            }
        }
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Setzt den im Fortschrittsdialog darzustellenden Titel
        /// </summary>
        public string Title
        {
            set { m_strTitle = value; }
        }
        
        public string Text
        {
            set { m_strText = value; }
        }
        
        /// <summary>
        /// Setzt das Intervall zw. zwei Schritten auf dem Fortschrittsbalken
        /// </summary>
        public uint Intervalms
        {
            get { return m_uiIntervalms; }
            set { m_uiIntervalms = value; }
        }

        /// <summary>
        /// Setzt die Schritte zw. zwei Advance
        /// </summary>
        public uint ProgressStep
        {        
            get { return m_uiProgressStep; }
            set { m_uiProgressStep = value; }
        }
        
        /// <summary>
        /// Setzt die Zeiten zw. 2 Schritten je SETP-Schritt im Fortschrittsbalken im Faktor m_fSlowDownFactor
        /// </summary>
        public float SlowDownFactor
        {
            set { m_fSlowDownFactor = value; }
        }
        
        #endregion
    
        #region Privatfunktionen

        private void NewUIThread()
        {            
            ProgressDialog pg = new ProgressDialog();
            pg.Text = m_strTitle;
            pg.Message = m_strText;
            pg.Show();

            float fInterval = m_uiIntervalms;

            while (!m_bShutdown)
            {            
                fInterval = fInterval * m_fSlowDownFactor;
                pg.Advance(m_uiProgressStep);
                pg.Update();
                m_shutdownEvent.WaitOne((int)fInterval);
            }
            pg.Close();
        }
        
        #endregion

    	#region Data-Member

        private uint m_uiIntervalms;
        
        // Speichert die Schritte die der Fortschriftsbalken jede Zeit vorruecken muessen
        private uint m_uiProgressStep;
        
        // Speichert den Faktor der die Zeit verlaengert zwischen zwei Schritten auf dem Fortschrittsbalken
        private float m_fSlowDownFactor;

        private string m_strTitle;

        private string m_strText;

        // Arbeitsthread der den Fortschrittsdialog anzeigt
        private Thread m_workerThread;

        // Der Thread beenden
        private bool m_bShutdown;

        // Weckt den Arbeitsthread beim Beenden aus seiner Wartezeit
        private readonly ManualResetEvent m_shutdownEvent = new ManualResetEvent(false);
        
    	#endregion 
    }
}
