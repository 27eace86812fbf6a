/*
 * Supplies a property grid with a fixed drop-down of the three ToolTipDelay names, Slow, Middle
 * and Fast, in that order. Because the list is exclusive, the grid accepts only these strings and
 * not typed text.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
	class AutoPopDelayList : StringConverter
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
			return new StandardValuesCollection(Sizes());
		}

		private Collection<string> Sizes()
		{
			return new Collection<string>
			{
				Enums.ToolTipDelay.Slow.ToString(),
				Enums.ToolTipDelay.Middle.ToString(),
				Enums.ToolTipDelay.Fast.ToString()
			};
		}
	}
}
