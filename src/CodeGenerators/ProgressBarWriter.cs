using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	internal class ProgressBarWriter : ControlWriter
	{
		private readonly ProgressBarDescription description;

		public ProgressBarWriter(ProgressBarDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "ProgressBar";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(ProgressBarDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertControlConstructorBegin(description, tabs);

			// An indeterminate bar writes no range or value; instead it sets DisplayedWhenStopped
			// to false.
			if (!description.Intermediate)
			{
				code += InsertProperty(controlType, nameof(description.MinValue), description.MinValue, tabs, false);
				code += InsertProperty(controlType, nameof(description.MaxValue), description.MaxValue, tabs, false);
				code += InsertProperty(controlType, nameof(description.Value), description.Value, tabs, false);
			}
			else
			{
				// If ProgressBarDescription has no field of this name, the bool overload still
				// writes it, with no default check.
				code += InsertProperty(controlType, "DisplayedWhenStopped", false, tabs, false);
			}
			code += InsertProperty(controlType, nameof(description.ToolTip), description.ToolTip, tabs, false);
			// Intermediate itself is written only when it differs from its default, whichever
			// branch ran above.
			code += InsertProperty(controlType, nameof(description.Intermediate), description.Intermediate, tabs, false);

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
