/*
 * Walks a Windows Forms control tree depth-first and returns the first control whose Tag text
 * equals the given string, or null.
 */
using System;
using System.Windows.Forms;

namespace EtLogLaserPrint
{
	public static class ControlTools
	{
		public static Control FindControlByTag(Control ParentControl, String Tag)
		{
			// The parent is tested before its children, so a matching root wins.
			if (ParentControl.Tag != null) if (ParentControl.Tag.ToString() == Tag) return ParentControl;

			foreach (Control Ctrl in ParentControl.Controls)
			{
				Control ctrlFound;

				ctrlFound = FindControlByTag(Ctrl, Tag);

				if (ctrlFound != null) return ctrlFound;
			}

			return null;
		}
	}
}
