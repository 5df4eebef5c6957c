using System.Collections.Generic;
using Einhugur;
using Einhugur.Forms;

namespace TestApp
{
	public partial class {{WindowName}}
	{
{{WindowControlVariables}}
		protected override void SetupWindow(WindowCreationParameters prm)
		{
{{WindowSetupParams}}		}

		protected override IEnumerable<Control> SetupControls()
		{
{{WindowControlCreation}}{{WindowControlCollection}}		}
	}
}
