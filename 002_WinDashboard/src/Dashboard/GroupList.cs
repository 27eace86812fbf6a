using System.ComponentModel;
using System.Linq;

namespace WinDashboard.Dashboard
{
	/// <summary>
	/// Drop-down of Pages.GroupName in the property grid: the control names of the tab groups.
	/// </summary>
	class GroupList : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(Global.MainDashboard.TabGroups.Select(g => g.ControlName).ToList());
		}
	}
}
