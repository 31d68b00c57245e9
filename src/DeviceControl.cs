/*
 * Lets the user pick a device kind, an optional program number and an address for this driver, and
 * exchanges that choice with the driver API as one address string. ControlInitialize fills the
 * kind combo and m_Tbl, a table from kind codes to kind names, with the kinds the current model
 * lists for the given group. DoDataExchange then either builds, pads and normalizes the string on
 * save, or splits a stored string back into combo, program number and address on load. Changing
 * the combo swaps between a wide kind box and a narrower one beside nuProgNo, and shows a
 * separator button for some kind and group pairs. ControlInitialize must run before
 * DoDataExchange, which fails while m_Tbl is empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;

using System.Windows.Forms;
using BradeVel.BaseClasses.Tools;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.TOY_LSIO
{
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Series IDs compared with the value Get_Model reads from m_api["dev,model"]; they pick
		/// the kind lists in DeviceExist and ProgNoExist.
		/// </summary>
		private ushort	TOYO_LSIO_SERIES_PC3 =0;
		private ushort	TOYO_LSIO_SERIES_PC2 =1;
		private ushort	TOYO_LSIO_SERIES_PC3JT =2;
		private ushort	TOYO_LSIO_SERIES_PC10G =3;

		/// <summary>
		/// Size codes returned by GetDeviceSize; DeviceControl_Changed compares them to choose the
		/// separator text.
		/// </summary>
		private ushort	TOYO_LSIO_DEVICE_BIT =1;
		private ushort	TOYO_LSIO_DEVICE_WORD =3;

		private ComboBox	ComboDeviceType;
		private TextBox		EditAddress;

		/// <summary>
		/// The PC3 geometry is the combo narrowed and shifted right to leave room for nuProgNo; the
		/// PC2 geometry is the combo as laid out by the base class.
		/// </summary>
		private System.Drawing.Point	PC3_DevType_Point;
		private int		PC3_DevType_Height;
		private int		PC3_DevType_Width;

		private System.Drawing.Point	PC2_DevType_Point;
		private int		PC2_DevType_Height;
		private int		PC2_DevType_Width;

		private NumericUpDown nuProgNo;
		private System.Windows.Forms.Button BtnSep;

		/// <summary>
		/// Group passed to the last ControlInitialize; DeviceControl_Changed reads this copy, while
		/// DoDataExchange reads this.Group.
		/// </summary>
		private string	strGroupInfo="";

		public DeviceControl()
		{
			// InitializeComponent must run first, because it creates nuProgNo, whose width is read
			// below.
			InitializeComponent();
			// Keys are kind codes boxed as int and values are kind names; ControlInitializeData
			// writes it and DoDataExchange reads it.
			m_Tbl=new Hashtable();

			ComboDeviceType=(ComboBox)base.ControlGet("ComboDeviceType");
			EditAddress=(TextBox)base.ControlGet("EditAddress");

			ComboDeviceType.SelectedIndexChanged += new System.EventHandler(this.DeviceControl_Changed);

			// The combo's starting geometry is saved as the full-width layout, used when no
			// program number is shown.
			PC2_DevType_Height	=ComboDeviceType.Height;
			PC2_DevType_Width	=ComboDeviceType.Width;
			PC2_DevType_Point	=ComboDeviceType.Location;

			PC3_DevType_Height	=PC2_DevType_Height;
			// Example: a 120-pixel combo at X=10 and a 40-pixel nuProgNo give an 80-pixel combo at
			// X=50, so the program number box fits in the freed space on the left.
			PC3_DevType_Width	=PC2_DevType_Width-nuProgNo.Width;
			PC3_DevType_Point	=PC2_DevType_Point;
			PC3_DevType_Point.X	+=nuProgNo.Width;

			BtnSep				=(System.Windows.Forms.Button)base.ControlGet("BtnSep");
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
			this.nuProgNo = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nuProgNo)).BeginInit();
			this.SuspendLayout();
			// 
			// nuProgNo
			// 
			this.nuProgNo.AccessibleDescription = resources.GetString("nuProgNo.AccessibleDescription");
			this.nuProgNo.AccessibleName = resources.GetString("nuProgNo.AccessibleName");
			this.nuProgNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nuProgNo.Anchor")));
			this.nuProgNo.BackColor = System.Drawing.SystemColors.Window;
			this.nuProgNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nuProgNo.Dock")));
			this.nuProgNo.Enabled = ((bool)(resources.GetObject("nuProgNo.Enabled")));
			this.nuProgNo.Font = ((System.Drawing.Font)(resources.GetObject("nuProgNo.Font")));
			this.nuProgNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nuProgNo.ImeMode")));
			this.nuProgNo.Location = ((System.Drawing.Point)(resources.GetObject("nuProgNo.Location")));
			this.nuProgNo.Maximum = new System.Decimal(new int[] {
																	 3,
																	 0,
																	 0,
																	 0});
			this.nuProgNo.Minimum = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.nuProgNo.Name = "nuProgNo";
			this.nuProgNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nuProgNo.RightToLeft")));
			this.nuProgNo.Size = ((System.Drawing.Size)(resources.GetObject("nuProgNo.Size")));
			this.nuProgNo.TabIndex = ((int)(resources.GetObject("nuProgNo.TabIndex")));
			this.nuProgNo.TabStop = false;
			this.nuProgNo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nuProgNo.TextAlign")));
			this.nuProgNo.ThousandsSeparator = ((bool)(resources.GetObject("nuProgNo.ThousandsSeparator")));
			this.nuProgNo.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nuProgNo.UpDownAlign")));
			this.nuProgNo.Value = new System.Decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.nuProgNo.Visible = ((bool)(resources.GetObject("nuProgNo.Visible")));
			this.nuProgNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nuProgNo_KeyPress);
			// 
			// DeviceControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.nuProgNo);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DeviceControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.nuProgNo, 0);
			((System.ComponentModel.ISupportInitialize)(this.nuProgNo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//--------------------------------------------------------------------------------------------------
		private bool ProgNoExist(string strDevKind)
		{
			// An empty kind, as with no combo selection, never takes a program number.
			if(strDevKind=="") return false;

			// Only PC3, PC3JT and PC10G accept a program number; PC2 and unknown models return
			// false here.
			ushort esID=this.Get_Model();
			if(esID !=TOYO_LSIO_SERIES_PC3 && esID !=TOYO_LSIO_SERIES_PC3JT && esID !=TOYO_LSIO_SERIES_PC10G)
				return false;

			bool	bFind=false;
			// The null entry ends the list and stops the loop below, so new kinds must be added
			// before it.
			string[]	strList=
			{
                "X",
                                                "Y",
                                                    "M",
                                                        "K",
                                                            "L",
                                                                "V",
                                                                    "P",
                                                                        "T",
                                                                            "C",
                                                                                "S",
                                                                                    "N",
                                                                                        "D",
                                                                                            "R",
                                                                                                "M1",
                                                                                                    "L1",
                                                                                                        "L2",
                                                                                                            "V1",
                                                                                                                "P1",
                                                                                                                    "T1",
                                                                                                                        "C1",
                                                                                                                            "S1",
                                                                                                                                "N1",
            null
			};
			// Linear, case-sensitive match; "m" or "M2" are not found.
			for(int i=0; strList[i]!=null; ++i)
			{
				if(strDevKind==strList[i])
				{
					bFind=true;
					break;
				}
			}

			return bFind;
		}

		//--------------------------------------------------------------------------------------------------
		private bool DeviceExist(string strDevKind)
		{
			// The kind list depends on the model; an unknown model returns false, so
			// ControlInitialize then registers no kind at all.
			ushort esID=this.Get_Model();

			string[]	strList;
			if(esID==TOYO_LSIO_SERIES_PC3)
			{
				strList=new string[]
				{
                "X",
                                                "Y",
                                                    "M",
                                                        "K",
                                                            "L",
                                                                "V",
                                                                    "P",
                                                                        "T",
                                                                            "C",
                                                                                "S",
                                                                                    "N",
                                                                                        "D",
                                                                                            "R",
                                                                                                "B",
                                                                                                    "H",
                                                                                                        "U",
                                                                                                            "EX",
                                                                                                                "EY",
                                                                                                                    "EM",
                                                                                                                        "EK",
                                                                                                                            "EL",
                                                                                                                                "EV",
                                                                                                                                    "EP",
                                                                                                                                        "ET",
                                                                                                                                            "EC",
                                                                                                                                                "ES",
                                                                                                                                                    "EN",
                                                                                                                                                        "GX",
                                                                                                                                                            "GY",
                                                                                                                                                                "GM",
                                                                                                                                                                    "WT",
                                                                                                                                                                        "EB",
				    null
				};
			}
			else if(esID==TOYO_LSIO_SERIES_PC2)
			{
				strList=new string[]
				{
                "X",
                                                "Y",
                                                    "M",
                                                        "K",
                                                            "L",
                                                                "V",
                                                                    "P",
                                                                        "T",
                                                                            "C",
                                                                                "S",
                                                                                    "N",
                                                                                        "D",
                                                                                            "R",
                                                                                                "B",
                                                                                                    "WT",
                    null
				};
			}
			else if(esID==TOYO_LSIO_SERIES_PC3JT)
			{
				strList=new string[]
				{
                "X",
                                                "Y",
                                                    "M",
                                                        "K",
                                                            "L",
                                                                "V",
                                                                    "P",
                                                                        "T",
                                                                            "C",
                                                                                "S",
                                                                                    "N",
                                                                                        "D",
                                                                                            "R",
                                                                                                "B",
                                                                                                    "H",
                                                                                                        "U",
                                                                                                            "EX",
                                                                                                                "EY",
                                                                                                                    "EM",
                                                                                                                        "EK",
                                                                                                                            "EL",
                                                                                                                                "EV",
                                                                                                                                    "EP",
                                                                                                                                        "ET",
                                                                                                                                            "EC",
                                                                                                                                                "ES",
                                                                                                                                                    "EN",
                                                                                                                                                        "WT",
				    null
				};
			}
			else if(esID==TOYO_LSIO_SERIES_PC10G)
			{
				strList=new string[]
				{
                "X",
                                                "Y",
                                                    "M",
                                                        "K",
                                                            "L",
                                                                "V",
                                                                    "P",
                                                                        "T",
                                                                            "C",
                                                                                "S",
                                                                                    "N",
                                                                                        "D",
                                                                                            "R",
                                                                                                "B",
                                                                                                    "H",
                                                                                                        "U",
                                                                                                            "EX",
                                                                                                                "EY",
                                                                                                                    "EM",
                                                                                                                        "EK",
                                                                                                                            "EL",
                                                                                                                                "EV",
                                                                                                                                    "EP",
                                                                                                                                        "ET",
                                                                                                                                            "EC",
                                                                                                                                                "ES",
                                                                                                                                                    "EN",
                                                                                                                                                        "GX",
                                                                                                                                                            "GY",
                                                                                                                                                                "GM",
                                                                                                                                                                    "WT",
                                                                                                                                                                        "EB",
                                                                                                                                                                            "FR",
                                                                                                                                                                                "M1",
                                                                                                                                                                                    "L1",
                                                                                                                                                                                        "L2",
                                                                                                                                                                                            "V1",
                                                                                                                                                                                                "P1",
                                                                                                                                                                                                    "T1",
                                                                                                                                                                                                        "C1",
                                                                                                                                                                                                            "S1",
                                                                                                                                                                                                                "N1",
				    null
				};
			}
			else
			{
				return false;
			}

			bool	bFind=false;

			// Stops at the null sentinel that closes each list above.
			for(int i=0; strList[i]!=null; ++i)
			{
				if(strDevKind==strList[i])
				{
					bFind=true;
					break;
				}
			}

			return bFind;
		}

		public override void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			// The combo and the table are cleared so calling this again for another group or model
			// does not keep stale kinds.
			ComboDeviceType.Items.Clear();
			m_Tbl.Clear();
			strGroupInfo=strGroup;
			// A group not handled here leaves m_Tbl empty, so DoDataExchange returns uint.MaxValue
			// for it.
			switch(strGroup)
			{
				case "guidsystemdevice":
					// The system group offers only D.
					this.ControlInitializeData("D", usModel, 0x0000);
					break;
				case "guibitdevice":
				case "guiworddevice":
					// Kinds are added to the combo in the order of these calls, and each is kept
					// only if DeviceExist accepts it for the model read from m_api.
					this.ControlInitializeData("X", usModel, 0x0080);
					this.ControlInitializeData("Y", usModel, 0x0081);
					this.ControlInitializeData("M", usModel, 0x0082);
					this.ControlInitializeData("K", usModel, 0x0084);
					this.ControlInitializeData("L", usModel, 0x0088);
					this.ControlInitializeData("V", usModel, 0x0083);
					// P, EP and P1 are offered only in the bit group, and WT only in the word
					// group; every other kind is shared by both groups.
					if(strGroup=="guibitdevice")
						this.ControlInitializeData("P", usModel, 0x00E2);
					this.ControlInitializeData("T", usModel, 0x0086);
					this.ControlInitializeData("C", usModel, 0x0087);
					this.ControlInitializeData("S", usModel, 0x0001);
					this.ControlInitializeData("N", usModel, 0x0003);
					this.ControlInitializeData("D", usModel, 0x0000);
					this.ControlInitializeData("R", usModel, 0x0002);
					this.ControlInitializeData("B", usModel, 0x0004);
					this.ControlInitializeData("H", usModel, 0x0006);
					this.ControlInitializeData("U", usModel, 0x0005);
					this.ControlInitializeData("EX", usModel, 0x0090);
					this.ControlInitializeData("EY", usModel, 0x0091);
					this.ControlInitializeData("EM", usModel, 0x0092);
					this.ControlInitializeData("EK", usModel, 0x0094);
					this.ControlInitializeData("EL", usModel, 0x0098);
					this.ControlInitializeData("EV", usModel, 0x0093);
					if(strGroup=="guibitdevice")
						this.ControlInitializeData("EP", usModel, 0x00F2);
					this.ControlInitializeData("ET", usModel, 0x0096);
					this.ControlInitializeData("EC", usModel, 0x0097);
					this.ControlInitializeData("ES", usModel, 0x0011);
					this.ControlInitializeData("EN", usModel, 0x0013);
					this.ControlInitializeData("GX", usModel, 0x00A0);
					this.ControlInitializeData("GY", usModel, 0x00A1);
					this.ControlInitializeData("GM", usModel, 0x00A2);
					if(strGroup=="guiworddevice")
						this.ControlInitializeData("WT", usModel, 0x0007);
					this.ControlInitializeData("EB", usModel, 0x0014);
					this.ControlInitializeData("FR", usModel, 0x0018);
					this.ControlInitializeData("M1", usModel, 0x00B2);
					this.ControlInitializeData("L1", usModel, 0x00B8);
					this.ControlInitializeData("L2", usModel, 0x00B9);
					this.ControlInitializeData("V1", usModel, 0x00B3);
					if(strGroup=="guibitdevice")
						this.ControlInitializeData("P1", usModel, 0x00D2);
					this.ControlInitializeData("T1", usModel, 0x00B6);
					this.ControlInitializeData("C1", usModel, 0x00B7);
					this.ControlInitializeData("S1", usModel, 0x0031);
					this.ControlInitializeData("N1", usModel, 0x0033);
					break;
			}
		}

		/// <summary>
		/// Registers one kind; the usModel argument is not read here, since DeviceExist and
		/// ProgNoExist take the model from Get_Model.
		/// </summary>
		private void ControlInitializeData(string strDevKind, ushort usModel, ushort usDevKind)
		{
			// Adds strDevKind to the combo and the table only if the current model lists it.
			if(this.DeviceExist(strDevKind)==false)
				return;

			this.ComboDeviceType.Items.Add(strDevKind);

			// The code is cast to int so its key matches the int key DoDataExchange builds on
			// load; a boxed ushort key would not equal it in the Hashtable.
			m_Tbl[(int)usDevKind]=strDevKind;

			if(this.ProgNoExist(strDevKind)==true)
			{
				// Kinds with a program number are also reachable with 0x01 or 0x02 in the high
				// byte. Example: M (0x0082) is stored under 0x0082, 0x0182 and 0x0282, all mapping
				// to "M".
				m_Tbl[usDevKind |0x0100]=strDevKind;
				m_Tbl[usDevKind |0x0200]=strDevKind;
			}
		}


		/// <summary>
		/// Returns 0 on success and uint.MaxValue on failure; bSave true writes the controls into
		/// m_api["dev,address"], false reads that value back into the controls.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			// An empty table means ControlInitialize found no kind for this group and model.
			if(m_Tbl.Count==0) return uint.MaxValue;

			string	s_Formated;
			ushort	usModel=this.Get_Model();

			if( bSave == true )
			{
				s_Formated="";
				// When the chosen kind takes a program number, that number goes first in the
				// string. Example: program 2, kind M and address 10 give "2M10".
				if(this.ProgNoExist(ComboDeviceType.Text)==true)
				{
					if(this.nuProgNo.Text!="")
					{
						ushort usTmp=Convert.ToUInt16(nuProgNo.Text);
						// nuProgNo's range is 1 to 3, set in InitializeComponent.
						if(usTmp >=nuProgNo.Minimum && usTmp <=nuProgNo.Maximum)
							s_Formated=usTmp.ToString();
					}
					if(s_Formated=="")
					{
						// The text goes first: setting Value alone parses a pending out-of-range
						// text again and clamps it to the Maximum.
						nuProgNo.Text=nuProgNo.Minimum.ToString();
						nuProgNo.Value=nuProgNo.Minimum;
						nuProgNo.Text=nuProgNo.Value.ToString();
						nuProgNo.Focus();
						return uint.MaxValue;
					}
				}

				// On PC10G, kinds whose name ends in a digit, such as M1 or T1, get their address
				// left-padded with zeros to a fixed count of hex digits.
				if(this.Get_Model()==this.TOYO_LSIO_SERIES_PC10G && this.EditAddress.Text.Length>=1 && this.ComboDeviceType.Text.Length>1 && Char.IsDigit(this.ComboDeviceType.Text, ComboDeviceType.Text.Length-1)==true)
				{
					int	i=0;
					// Counts the leading hex digits of the address; a non-hex first character
					// leaves i at 0, and the length guard keeps the index in range.
					while(Uri.IsHexDigit(EditAddress.Text[i])==true)
					{
						++i;
						if(i>=EditAddress.Text.Length) break;
					}

					// Three digits by default; two in the word and system groups unless the kind
					// starts with N or S; four in the bit group for N or S when the address has at
					// most three characters or is four hex digits.
					int	iLimit=3;
					if(this.Group!="guibitdevice" && this.ComboDeviceType.Text[0]!='N' && this.ComboDeviceType.Text[0]!='S')
						--iLimit;
					else if(this.Group=="guibitdevice")
					{
						if(this.ComboDeviceType.Text[0]=='N' || this.ComboDeviceType.Text[0]=='S')
						{
							if(this.EditAddress.Text.Length<=3 || (this.EditAddress.Text.Length==4 && i==4))
								++iLimit;

						}
					}

					// Example: word group, T1, address "123" gives i=3 against a limit of 2, so
					// the address is rejected and focused.
					if(i>iLimit)
					{
						EditAddress.Focus();
						return uint.MaxValue;
					}
					// Example: bit group, N1, address "12" gives a limit of 4 and the address
					// becomes "0012"; word group, M1, address "5" becomes "05".
					if(i<iLimit)
					{
						string	strPadding="";

						for(; i<iLimit; ++i)
							strPadding+="0";

						EditAddress.Text=strPadding+EditAddress.Text;
					}
				}

				s_Formated+=ComboDeviceType.Text;
				s_Formated+=EditAddress.Text;

				bool	bIsBit=false;
				if(this.Group=="guibitdevice")
					bIsBit=true;

				byte[]	devBuffer=null;
				// The string is parsed into a device item and formatted back, so a normalized form
				// is stored; a nonzero result from either call ends at the uint.MaxValue return
				// below.
				if(this.m_api.StringToDeviceItem(usModel, s_Formated, ref devBuffer, bIsBit) == 0)
				{
					if(this.m_api.DeviceItemToString(usModel, devBuffer, ref s_Formated, bIsBit) == 0)
					{
						m_api["dev,address"]=s_Formated;
						return 0;
					}
				}
			}
			else
			{
				// The stored string is parsed and reformatted before it is split up, so the
				// substring offsets below apply to the normalized form.
				s_Formated=(string)m_api["dev,address"];

				bool	bIsBit=false;
				if(this.Group=="guibitdevice")
					bIsBit=true;

				byte[]	devBuffer=null;
				if(this.m_api.StringToDeviceItem(usModel, s_Formated, ref devBuffer, bIsBit) == 0)
				{
					this.m_api.DeviceItemToString(usModel, devBuffer, ref s_Formated, bIsBit);

					ushort usDevKind;
					// Bytes 2 and 3 of the item hold the kind code, low byte first. Example: 0x82
					// and 0x01 give 0x0182, which m_Tbl maps to "M".
					usDevKind=devBuffer[2];
					usDevKind = (ushort)(usDevKind | (devBuffer[3]<<8));
						
					string ComboType=(string)m_Tbl[(int)usDevKind];
					// A kind that is missing from m_Tbl, as one not offered for this model or
					// group, falls through to the default address below.
					if(ComboType!=null && ComboType !="")
					{
						ComboDeviceType.Text=ComboType;

						int iLen=ComboType.Length;

						if(this.ProgNoExist(ComboType)==true)
						{
							// The first character of the string is the program number, so the
							// address starts one character after the kind. Example: "2M10" gives
							// program 2 and address "10".
							nuProgNo.Text=s_Formated.Substring(0, 1);
							nuProgNo.Value=Convert.ToUInt16(nuProgNo.Text);
							++iLen;
						}

						EditAddress.Text=s_Formated.Substring(iLen);
						
						return 0;
					}
				}

				//default
				byte	diOrder;
				// The order value asks GetDefaultAddress for a default that suits the group: 0 for
				// system, 1 for bit, 2 for word.
				if(this.Group =="guidsystemdevice")
					diOrder=0;
				else if(this.Group =="guibitdevice")
					diOrder=1;
				else
					diOrder=2;
				m_api.GetDefaultAddress(usModel, diOrder, ref devBuffer);

				this.m_api.DeviceItemToString(usModel, devBuffer, ref s_Formated, bIsBit);
					
				m_api["dev,address"]=s_Formated;

				// The default is stored first and then loaded through this same method, so it
				// reaches the controls by the normal load path.
				return this.DoDataExchange(bSave);
			}

			return uint.MaxValue;
		}

		//--------------------------------------------------------------------------------------------------
		private ushort Get_Model()
		{
			// The model is read from the driver API on each call instead of being cached, so every
			// check uses the current model.
			return Convert.ToUInt16(m_api["dev,model"]);
		}

		private void DeviceControl_Changed(object sender, System.EventArgs e)
		{
			// Kinds that take a program number use the narrow combo and show nuProgNo; all others
			// restore the full-width combo and hide it.
			if(this.ProgNoExist(this.ComboDeviceType.Text)==true)
			{
				this.ComboDeviceType.Height=PC3_DevType_Height;
				this.ComboDeviceType.Width=PC3_DevType_Width;
				this.ComboDeviceType.Location=PC3_DevType_Point;
				this.ControlShow("nuProgNo", true);
			}
			else
			{
				this.ComboDeviceType.Height=PC2_DevType_Height;
				this.ComboDeviceType.Width=PC2_DevType_Width;
				this.ComboDeviceType.Location=PC2_DevType_Point;
				this.ControlShow("nuProgNo", false);
			}


			// The separator appears when kind size and group differ: a word kind in the bit group
			// shows "-", and a bit kind in the word group shows "W" on any model but PC2. Example:
			// bit group with D gives "-"; word group on PC3 with X gives "W".
			ushort	usDevSize=GetDeviceSize(ComboDeviceType.Text);

			string	strSep="";
			switch(strGroupInfo)
			{
				case "guidsystemdevice":
					break;
				case "guibitdevice":
					if(usDevSize==TOYO_LSIO_DEVICE_WORD)
						strSep="-";
					break;
				case "guiworddevice":
					if(this.Get_Model()!=this.TOYO_LSIO_SERIES_PC2 && usDevSize==TOYO_LSIO_DEVICE_BIT)
						strSep="W";
					break;
			}

			// An empty separator also hides the button, so it is never shown without text.
			this.BtnSep.Text=strSep;
			if(strSep.Length==0)
			{
				this.ControlShow("BtnSep", false);
				return;
			}
			this.ControlShow("BtnSep", true);
		}

		/// <summary>
		/// Any kind not listed, including an empty or unknown name, counts as a word device.
		/// </summary>
		private ushort GetDeviceSize(string strDevKind)
		{
			ushort	iDevSize=this.TOYO_LSIO_DEVICE_WORD;

			string[]	strList={
			"X","Y","M","K","L","V","P","T","C",	//bit device
			"EX","EY","EM","EK","EL","EV","EP","ET","EC",		//bit device
			"GX","GY","GM", 
			"M1","L1","L2","V1","P1","T1","C1",	//bit device
				null	};

			for(int i=0; strList[i]!=null; ++i)
			{
				if(strDevKind==strList[i])
				{
					iDevSize=this.TOYO_LSIO_DEVICE_BIT;
					break;
				}
			}

			return iDevSize;
		}


		private void nuProgNo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Backspace (char 8) is left unhandled so the control can delete its text.
			if(e.KeyChar == ((char)8))
				return;
			// Digits 1 to 3 replace the whole text and the value, so the box always holds a single
			// digit within the range.
			if(e.KeyChar >= '1' && e.KeyChar <= '3')
			{
				this.nuProgNo.Text=e.KeyChar.ToString();
				this.nuProgNo.Value=Convert.ToDecimal(nuProgNo.Text);
			}
			// Every other key, and the accepted digits too, is marked handled so the control never
			// inserts it on its own.
			e.Handled=true;
		}
	}
}
