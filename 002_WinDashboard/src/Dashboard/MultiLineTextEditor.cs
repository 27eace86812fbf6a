/*
 * Lets a property grid edit a string in a multiline text box that drops down under the property.
 * EditValue blocks in DropDownControl until the drop-down closes, then returns the box's text, so
 * a null value comes back as an empty string.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WinDashboard.Dashboard
{
	class MultiLineTextEditor : UITypeEditor
	{
		private IWindowsFormsEditorService _editorService;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			_editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			TextBox txtBox = new TextBox
			{
				Multiline = true,
				ScrollBars = ScrollBars.Vertical,
				Width = 250,
				Height = 150,
				BorderStyle = BorderStyle.None,
				AcceptsReturn = true,
				Text = value as string
			};
			_editorService.DropDownControl(txtBox);

			return txtBox.Text;
		}
	}
}
