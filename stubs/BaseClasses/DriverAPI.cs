// Stand-in for the host editor's driver SDK (BradeVel.BaseClasses.Tools), not the host's own code.
// It keeps a driver's property values, reads their defaults from the driver's Default resources,
// and stands in for the device runtime with a small codec of device address texts.
using System;
using System.Collections;
using System.Globalization;
using System.Resources;

namespace BradeVel.BaseClasses.Tools
{
	public class DriverAPI
	{
		// Each device: its name, then its kind code in two hex digits (P is E2, S1 is 31).
		private const string DEVICES="X80 Y81 M82 K84 L88 V83 PE2 T86 C87 S01 N03 D00 R02 B04 H06 U05 "+
			"EX90 EY91 EM92 EK94 EL98 EV93 EPF2 ET96 EC97 ES11 EN13 GXA0 GYA1 GMA2 WT07 EB14 FR18 "+
			"M1B2 L1B8 L2B9 V1B3 P1D2 T1B6 C1B7 S131 N133";
		// The devices that take a program number on every model but PC2.
		private static readonly string[] PROGRAM_DEVICES={"X","Y","M","K","L","V","P","T","C","S","N","D","R",
			"M1","L1","L2","V1","P1","T1","C1","S1","N1"};
		private const ushort MODEL_PC2=1;
		private const ushort MODEL_PC10G=3;
		// Item bytes: 0 program number (0 none), 1 digit count, 2 and 3 kind code, 4 to 7 address, 8 and 9 separator.
		private const int ITEM_SIZE=10;

		private static readonly Hashtable m_DevKind=new Hashtable();
		private Hashtable m_Property=new Hashtable();
		private ResourceManager m_Default;
		// While not null, collects the keys of the properties that are read.
		internal ArrayList m_Read;

		static DriverAPI()
		{
			foreach(string strDevice in DEVICES.Split(' '))
				m_DevKind[strDevice.Substring(0, strDevice.Length-2)]=Convert.ToInt32(strDevice.Substring(strDevice.Length-2), 16);
		}

		public DriverAPI(ResourceManager rmDefault)
		{
			m_Default=rmDefault;
		}

		public object this[string key]
		{
			get
			{
				if(m_Read!=null && !m_Read.Contains(key))
					m_Read.Add(key);
				return m_Property[key];
			}
			set { m_Property[key]=value; }
		}

		public uint GetDefaultProperty(string key, ref string value)
		{
			value=m_Default.GetString(key);
			return (value!=null) ? 0u : 1u;
		}

		/// <summary>
		/// Reads "[program digit] NAME HEX [SEP]": the longest device name that matches, 1 to 5 hex
		/// digits, and "-" with one hex digit, or "W".
		/// </summary>
		public uint StringToDeviceItem(ushort model, string text, ref byte[] item, bool isBit)
		{
			if(text==null) return 1;
			string str=text.ToUpper(CultureInfo.InvariantCulture);
			int iPos=0, iProg=0;
			if(str.Length>0 && str[0]>='1' && str[0]<='3')
			{
				iProg=str[0]-'0';
				iPos=1;
			}

			string strName=null;
			foreach(string strDevice in m_DevKind.Keys)
			{
				// The names that end in a digit exist on PC10G only.
				if(model!=MODEL_PC10G && Char.IsDigit(strDevice, strDevice.Length-1)) continue;
				if(string.CompareOrdinal(str, iPos, strDevice, 0, strDevice.Length)==0 && (strName==null || strDevice.Length>strName.Length))
					strName=strDevice;
			}
			if(strName==null) return 1;
			bool bProg=(model!=MODEL_PC2 && Array.IndexOf(PROGRAM_DEVICES, strName)>=0);
			if(bProg!=(iProg!=0)) return 1;

			iPos+=strName.Length;
			int iDigits=0;
			while(iPos+iDigits<str.Length && Uri.IsHexDigit(str[iPos+iDigits]))
				++iDigits;
			if(iDigits<1 || iDigits>5) return 1;
			string strSep=str.Substring(iPos+iDigits);
			if(strSep!="" && strSep!="W" && !(strSep.Length==2 && strSep[0]=='-' && Uri.IsHexDigit(strSep[1])))
				return 1;

			int iKind=(int)m_DevKind[strName]+((iProg>1) ? (iProg-1)*0x0100 : 0);
			item=new byte[ITEM_SIZE];
			item[0]=(byte)iProg;
			item[1]=(byte)iDigits;
			item[2]=(byte)iKind;
			item[3]=(byte)(iKind>>8);
			BitConverter.GetBytes(Convert.ToUInt32(str.Substring(iPos, iDigits), 16)).CopyTo(item, 4);
			for(int i=0; i<strSep.Length; ++i)
				item[8+i]=(byte)strSep[i];
			return 0;
		}

		public uint DeviceItemToString(ushort model, byte[] item, ref string text, bool isBit)
		{
			if(item==null || item.Length!=ITEM_SIZE) return 1;
			int iKind=(item[2] | (item[3]<<8))-((item[0]>1) ? (item[0]-1)*0x0100 : 0);
			foreach(DictionaryEntry de in m_DevKind)
			{
				if((int)de.Value!=iKind) continue;
				text=((item[0]>0) ? item[0].ToString() : "")+de.Key+BitConverter.ToUInt32(item, 4).ToString("X"+item[1])+
					((item[8]>0) ? ((char)item[8]).ToString() : "")+((item[9]>0) ? ((char)item[9]).ToString() : "");
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Order 0 (system) and 2 (word) give D, 1 (bit) gives X, at address 0000, in program 1
		/// where the model takes one.
		/// </summary>
		public uint GetDefaultAddress(ushort model, byte order, ref byte[] item)
		{
			string strText=((order==1) ? "X" : "D")+"0000";
			if(model!=MODEL_PC2)
				strText="1"+strText;
			return StringToDeviceItem(model, strText, ref item, order==1);
		}
	}
}
