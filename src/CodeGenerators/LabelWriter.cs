using System.Collections.Generic;
using Einhugur.Forms;

namespace AppGenerator.CodeGenerators
{
	internal class LabelWriter : ControlWriter
	{
		private readonly LabelDescription description;

		public LabelWriter(LabelDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "Label";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(LabelDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertControlConstructorBegin(description,tabs);

			code += InsertProperty(controlType, nameof(description.Caption), description.Caption, tabs, false);
			code += InsertProperty(controlType, nameof(description.Enabled), description.Enabled, tabs, false);
			// Any alignment other than Right or Center is written as Left. The ModelDefault for
			// Alignment must use this "TextAlignment.X" spelling for the default to be left out.
			code += InsertEnumProperty(controlType, nameof(description.Alignment), description.Alignment == TextAlignment.Right ? "TextAlignment.Right" : (description.Alignment == TextAlignment.Center ? "TextAlignment.Center" : "TextAlignment.Left"), tabs, false);
			code += InsertProperty(controlType, nameof(description.ToolTip), description.ToolTip, tabs, false);
			code += InsertProperty(controlType, nameof(description.Selectable), description.Selectable, tabs, false);

			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			return "";
		}
	}
}
