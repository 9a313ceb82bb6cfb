/*
 * A link label that switches between two looks, true and false, each with its own image, text and
 * link colour, shown according to a boolean status. Every property setter calls DoLogic, so the
 * display always matches the current fields. Setting Status, or clicking, which toggles it, raises
 * OnStatusChanged. The parameterless constructor starts in the true state with placeholder texts
 * and red/blue colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMAdminControls.CustomControls
{
	/// <summary>
	/// Description for StatusIndicator.
	/// </summary>
	public class StatusIndicator : LinkLabel
	{

		private System.ComponentModel.IContainer components;
		private Image	m_imgTrue;
		private Image	m_imgFalse;
		/// <summary>
		/// Selects which of the paired image, text and colour fields DoLogic shows.
		/// </summary>
		private bool	m_bStatus;
		private string  m_strStatusTextTrue;
		private string  m_strStatusTextFalse;
		private Color   m_colorTextFalse;
		private Color   m_colorTextTrue;
		public event EventHandler OnStatusChanged;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        public StatusIndicator()
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			m_bStatus		= true;
			this.ImageAlign = ContentAlignment.MiddleLeft;
			this.TextAlign	= ContentAlignment.MiddleRight;
			this.AutoSize	= false;
			m_colorTextTrue  = Color.Red;
			m_colorTextFalse = Color.Blue;
			m_strStatusTextTrue  = "[status text true]";
			m_strStatusTextFalse = "[status text false]";;
			Utils.Manipulations.SetFontSize(this);
			InitializeComponent();
			// Applies the defaults set above so the placeholder text and colour show immediately.
			DoLogic();
		}
		
	
		public StatusIndicator(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			Utils.Manipulations.SetFontSize(this);
			InitializeComponent();
		}
		
		public Image ImageStatusTrue
		{
			get
			{
				return m_imgTrue;
			}
			set
			{
				m_imgTrue = value;
				DoLogic();
			}
		}

		public Image ImageStatusFalse
		{
			get
			{
				return m_imgFalse;
			}
			set
			{
				m_imgFalse = value;
				DoLogic();
			}
		}

		public bool Status
		{
			get
			{
				return m_bStatus;
			}
			set
			{
				// Redraws first, then raises the event even when the value did not change;
				// handlers receive null event args.
				m_bStatus = value;
				DoLogic();
				if (OnStatusChanged != null)
					OnStatusChanged(this, null);
			}
		}

		[Localizable(true)]
		public string StatusTextTrue
		{
			get
			{
				return m_strStatusTextTrue;
			}
			set
			{
				m_strStatusTextTrue = value;
				DoLogic();
			}
		}

		[Localizable(true)]
		public string StatusTextFalse
		{
			get
			{
				return m_strStatusTextFalse;
			}
			set
			{
				m_strStatusTextFalse = value;
				DoLogic();
			}
		}
	
		public Color StatusTextColorTrue
		{
			get
			{
				return m_colorTextTrue;
			}
			set
			{
				m_colorTextTrue = value;
				DoLogic();
			}
		}

		public Color StatusTextColorFalse
		{
			get
			{
				return m_colorTextFalse;
			}
			set
			{
				m_colorTextFalse = value;
				DoLogic();
			}
		}
		/// <summary>
		/// Handlers run before DoLogic, so during the event Status is already toggled while Text,
		/// Image and LinkColor still show the previous state.
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			m_bStatus = !m_bStatus;			
			base.OnClick (e);
			if (OnStatusChanged != null)
				OnStatusChanged(this, null);
			DoLogic();
		}

		/// <summary>
		/// Picks the image, text and link colour matching m_bStatus; Invalidate forces a repaint so
		/// an image change shows at once.
		/// </summary>
		private void DoLogic()
		{
			if (m_bStatus)
			{
				this.Image = m_imgTrue;
				this.Text = m_strStatusTextTrue;
				LinkColor = m_colorTextTrue;
			}
			else
			{
				this.Image = m_imgFalse;
				this.Text = m_strStatusTextFalse;
				LinkColor = m_colorTextFalse;
			}
			this.Invalidate();
		}
	}
}
