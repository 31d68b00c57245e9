// Stand-in for the host editor's driver SDK (BradeVel.BaseClasses.EditDriver), not the host's own code.
// The host creates the driver's DriverProperty and asks it for panels and summaries.
using System.Collections;
using System.Resources;
using BradeVel.BaseClasses.Tools;

namespace BradeVel.BaseClasses.EditDriver
{
	public interface IDriverControl
	{
		uint DoDataExchange(bool bSave);
		object GetSummary();
	}

	public abstract class DriverProperty
	{
		private Hashtable m_APIs=new Hashtable();

		public abstract IDriverControl NewGUI(uint DriverID, string Group);
		public abstract object GetPropertySummary(uint DriverID, string strKey);
		public abstract object GetPropertyName(uint DriverID);
		public abstract object GetPropertyMakerName(uint DriverID);

		/// <summary>
		/// 1 when the driver builds a panel for the key, else 0.
		/// </summary>
		public virtual uint InQuiry(uint DriverID, string Key)
		{
			return (NewGUI(DriverID, Key)!=null) ? 1u : 0u;
		}

		/// <summary>
		/// One API a DriverID, its defaults read from the Default resources beside the driver's type.
		/// </summary>
		public DriverAPI DriverAPIs(uint DriverID)
		{
			if(m_APIs[DriverID]==null)
				m_APIs[DriverID]=new DriverAPI(new ResourceManager(this.GetType().Namespace+".Default", this.GetType().Assembly));
			return (DriverAPI)m_APIs[DriverID];
		}
	}
}
