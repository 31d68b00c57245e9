// Stand-in for the host editor's driver SDK (BradeVel.BaseClasses.EditDriver), not the host's own code.
// The base of every panel: property exchange (DDX), summaries, defaults and the message line.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.Tools;

namespace BradeVel.BaseClasses.EditDriver
{
	public class DriverControl : UserControl, IDriverControl
	{
		protected Label lbComment;
		protected DriverAPI m_api;
		// Property name to the title of its summary line.
		protected Hashtable m_TitleTbl=new Hashtable();
		// Control to the property name that DDX loaded it from.
		protected Hashtable m_Event=new Hashtable();
		protected bool m_IsSummary;
		private string m_Group;
		private string m_Summary="";

		public DriverControl()
		{
			lbComment=new Label();
			lbComment.Name="lbComment";
			lbComment.Dock=DockStyle.Bottom;
			lbComment.Visible=false;
			this.Controls.Add(lbComment);
		}

		public DriverAPI DriverAPIs
		{
			get { return m_api; }
			set { m_api=value; }
		}

		public string Group
		{
			get { return m_Group; }
			set { m_Group=value; }
		}

		public Control ControlGet(string strName)
		{
			Control[] ctrls=this.Controls.Find(strName, true);
			return (ctrls.Length>0) ? ctrls[0] : null;
		}

		public void ControlShow(string strName, bool bShow)
		{
			ControlGet(strName).Visible=bShow;
		}

		public void ControlEnable(string strName, bool bEnable)
		{
			ControlGet(strName).Enabled=bEnable;
		}

		public virtual uint DoDataExchange(bool bSave)
		{
			return 0;
		}

		/// <summary>
		/// Loads the panel and returns the "title: value" lines that its DDX collected.
		/// </summary>
		public object GetSummary()
		{
			m_Summary="";
			m_IsSummary=true;
			try
			{
				DoDataExchange(false);
			}
			finally
			{
				m_IsSummary=false;
			}
			return m_Summary;
		}

		protected void AddSummary(string strTitle, string strValue)
		{
			m_Summary+=strTitle+": "+strValue+Environment.NewLine;
		}

		// Reads a property for loading, first storing its default when it is missing.
		internal string LoadProperty(Control ctl, string strPropertyName)
		{
			if(m_api[strPropertyName]==null)
			{
				string sz=null;
				m_api.GetDefaultProperty(strPropertyName, ref sz);
				m_api[strPropertyName]=sz;
			}
			m_Event[ctl]=strPropertyName;
			return (m_api[strPropertyName]!=null) ? m_api[strPropertyName].ToString() : null;
		}

		internal void LoadSummary(Control ctl, string strPropertyName, string strValue)
		{
			if(m_IsSummary && ctl.Visible)
				AddSummary((string)m_TitleTbl[strPropertyName], strValue);
		}

		internal Control Place(Control ctl, string strName, string strText, int x, int y, int iWidth)
		{
			ctl.Name=strName;
			ctl.Text=strText;
			ctl.Location=new Point(x, y);
			ctl.Width=iWidth;
			this.Controls.Add(ctl);
			return ctl;
		}

		public virtual void DDX_Text(bool bSave, Control ctl, string strPropertyName)
		{
			if(bSave)
			{
				m_api[strPropertyName]=ctl.Text;
				return;
			}
			if(ctl is NumericUpDown && m_Event[ctl]==null)
				ctl.Leave+=new EventHandler(this.Spin_Leave);
			string strValue=LoadProperty(ctl, strPropertyName);
			if(strValue==null) return;
			ctl.Text=strValue;
			if(ctl is NumericUpDown)
				((NumericUpDown)ctl).Value=Convert.ToDecimal(strValue);
			LoadSummary(ctl, strPropertyName, ctl.Text);
		}

		/// <summary>
		/// The property holds values[SelectedIndex].
		/// </summary>
		public void DDX_Combo(bool bSave, ComboBox cb, string strPropertyName, params string[] values)
		{
			if(bSave)
			{
				if(cb.SelectedIndex>=0)
					m_api[strPropertyName]=values[cb.SelectedIndex];
				return;
			}
			cb.SelectedIndex=Array.IndexOf(values, LoadProperty(cb, strPropertyName));
			LoadSummary(cb, strPropertyName, cb.Text);
		}

		/// <summary>
		/// The property holds "1" when checked, "0" when not.
		/// </summary>
		public virtual void DDX_Check(bool bSave, Control ctl, string strPropertyName)
		{
			CheckBox ck=(CheckBox)ctl;
			if(bSave)
			{
				m_api[strPropertyName]=ck.Checked ? "1" : "0";
				return;
			}
			string strValue=LoadProperty(ctl, strPropertyName);
			if(strValue==null) return;
			ck.Checked=(strValue=="1");
			LoadSummary(ctl, strPropertyName, ck.Checked ? "ON" : "OFF");
		}

		/// <summary>
		/// Puts each property that the panel loads back to its default; with bUpdate the panel is
		/// loaded again.
		/// </summary>
		public void SetDefaultValue(bool bUpdate)
		{
			m_api.m_Read=new ArrayList();
			DoDataExchange(false);
			ArrayList keys=m_api.m_Read;
			m_api.m_Read=null;
			foreach(string strKey in keys)
			{
				string sz=null;
				if(m_api.GetDefaultProperty(strKey, ref sz)==0)
					m_api[strKey]=sz;
			}
			if(bUpdate)
				DoDataExchange(false);
		}

		/// <summary>
		/// A spin box's text must be a number from its Minimum to its Maximum; else the range is
		/// shown, the box is loaded again from its property and the answer is false.
		/// </summary>
		public virtual bool EventLeaveSpin(object sender)
		{
			NumericUpDown nu=(NumericUpDown)sender;
			decimal decValue;
			if(decimal.TryParse(nu.Text, out decValue) && decValue>=nu.Minimum && decValue<=nu.Maximum)
				return true;
			ShowRangeError(string.Format(GetRangeFormat(), nu.Minimum, nu.Maximum));
			if(m_Event[nu]!=null)
				DDX_Text(false, nu, (string)m_Event[nu]);
			return false;
		}

		public string GetRangeFormat()
		{
			return "Enter a value from {0} to {1}";
		}

		public void ShowRangeError(string strMessage)
		{
			lbComment.Text=strMessage;
			lbComment.Visible=true;
			lbComment.BringToFront();
		}

		private void Spin_Leave(object sender, EventArgs e)
		{
			EventLeaveSpin(sender);
		}
	}
}
