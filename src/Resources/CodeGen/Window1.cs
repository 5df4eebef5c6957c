using System;
using System.Collections.Generic;
using Einhugur;
using Einhugur.Dialogs;
using Einhugur.Forms;
{{WindowUsing}}
namespace TestApp
{
	public partial class {{WindowName}} : Window
	{
{{WindowEvents}}{{ControlEvents}}	}
}
