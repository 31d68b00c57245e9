/*
 * Driver entry point that builds the editing control for a group name and answers name, maker and
 * summary queries. NewGUI maps each group to a control type, gives it the driver's APIs and group,
 * and returns null for any other group. GetPropertySummary builds a control through NewGUI and
 * returns its summary, and the two name methods read strings from this driver's own resources.
 */
using System;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.BaseClasses.Tools;
using System.Reflection;
using System.Resources;


namespace BradeVel.Drivers.TOY_LSIO
{
	/// <summary>
	///	 The DriverProperty Class used to define the constructor of the new driver.
	/// </summary>
	public class DriverProperty : BaseClasses.EditDriver.DriverProperty
	{
		public DriverProperty()
		{
		}

		public override IDriverControl NewGUI(uint DriverID, string Group)
		{
			DriverControl ctrl=null;
			// The bit, word and system device groups share DeviceControl, which reads Group to
			// tell them apart.
			if(Group=="guiportsio")
				ctrl=new PortControl();
			else if(Group=="guimachinesio")
				ctrl=new MachineControl();
			else if(Group=="guibitdevice")
				ctrl=new DeviceControl();
			else if(Group=="guiworddevice")
				ctrl=new DeviceControl();
			else if(Group=="guidsystemdevice")
				ctrl=new DeviceControl();

			if(ctrl==null) return null;

			// The APIs and the group are set before the control is returned, so it can read m_api
			// and Group during later calls.
			ctrl.DriverAPIs=base.DriverAPIs(DriverID);
			ctrl.Group=Group;
			return ctrl;
		}

		public override uint InQuiry(uint DriverID, string Key)
		{
			return base.InQuiry(DriverID, Key);
		}

		public override object GetPropertySummary(uint DriverID, string strKey)
		{
			DriverControl	ctrl=null;

			// The driver key and any unknown key give no control and so return null; the lan, gmu
			// and usb groups are not handled by NewGUI, so those keys return null as well.
			switch(strKey)
			{
			case "[driver,summary]":
				break;
			case "[node,summary]":
				ctrl = NewGUI(DriverID, "guimachinesio") as DriverControl;
				break;
			case "[lan,summary]":
				ctrl = NewGUI(DriverID, "guiportlan") as DriverControl;
				break;
			case "[sio,summary]":
				ctrl = NewGUI(DriverID, "guiportsio") as DriverControl;
				break;
			case "[gmu,summary]":
				ctrl = NewGUI(DriverID, "guiportgmu") as DriverControl;
				break;
			case "[usb,summary]":
				ctrl = NewGUI(DriverID, "guiportusb") as DriverControl;
				break;
			default:
				break;
			}

			if(ctrl==null) return null;

			return ctrl.GetSummary();
		}

		public override object GetPropertyName(uint DriverID)
		{
			string	rc;
			ResourceManager rm;
			
			// The resource base name is the namespace followed by ".String", read from this
			// assembly.
			rc=string.Format("{0}.String",this.GetType().Namespace);

			rm= new ResourceManager(rc, Assembly.GetExecutingAssembly());

			return rm.GetString("Name");
		}

		public override object GetPropertyMakerName(uint DriverID)
		{
			string	rc;
			ResourceManager rm;
			
			rc=string.Format("{0}.String",this.GetType().Namespace);

			rm= new ResourceManager(rc, Assembly.GetExecutingAssembly());

			return rm.GetString("MakerName");
		}
	}
}
