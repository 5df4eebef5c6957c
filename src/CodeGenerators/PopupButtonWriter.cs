using System;
using System.Collections.Generic;
using System.Linq;

namespace AppGenerator.CodeGenerators
{
	internal class PopupButtonWriter : ControlWriter
	{
		private readonly PopupButtonDescription description;

		public PopupButtonWriter(PopupButtonDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "PopupButton";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(PopupButtonDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			// A height below 22 is raised to 22 on the description itself, so the change persists
			// after the code is generated.
			if (description.Height < 22)
			{
				description.Height = 22;
			}

			string code = InsertControlConstructorBegin(description, tabs);

			code += InsertProperty(controlType, nameof(description.Enabled), description.Enabled, tabs, false);
			code += InsertProperty(controlType, nameof(description.ToolTip), description.ToolTip, tabs, false);
			// Items are always written, even when there are none, as a string array initializer
			// with each entry in quotes.
			code += tabs + "\tItems = new string[]\n";
			code += tabs + "\t{\n";
			code += tabs + "\t\t" + String.Join(",\n" + tabs + "\t\t", description.Items.Select(x => "\"" + GeneratorUtils.EscapeString(x) + "\"")) + "\n";
			code += tabs + "\t},\n";
			code += InsertProperty(controlType, nameof(description.SelectedIndex), description.SelectedIndex, tabs, false);

			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, tabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, tabs);
			code += InsertEventSubscriber(description.HasSelectionChangedEvent, "SelectionChanged", description, tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			string tabs = BaseTabsInImplementation;

			string code = "";
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs);
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs);
			// SelectionChanged takes ActionEventArgs and records the Einhugur.Arguments using, which
			// is added only once.
			code += InsertEventImplementation(description.HasSelectionChangedEvent, "SelectionChanged", usingClauses, description, tabs, "ActionEventArgs", "Einhugur.Arguments");

			return code;
		}

	}
}
