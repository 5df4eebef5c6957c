using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	internal class RadioButtonWriter : ControlWriter
	{
		private readonly RadioButtonDescription description;

		public RadioButtonWriter(RadioButtonDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "RadioButton";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(RadioButtonDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertControlConstructorBegin(description,tabs);

			code += InsertProperty(controlType, nameof(description.Caption), description.Caption, tabs, false);
			code += InsertProperty(controlType, nameof(description.Enabled), description.Enabled, tabs, false);
			code += InsertProperty(controlType, nameof(description.Value), description.Value, tabs, false);
			code += InsertProperty(controlType, nameof(description.ToolTip), description.ToolTip, tabs, false);

			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			// Subscriptions come after the initializer closes, and each event name matches a stub
			// GetEventsBlock writes under the same flag.
			code += InsertEventSubscriber(description.HasActionEvent, "Action", description, tabs);
			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, tabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			string tabs = BaseTabsInImplementation;

			string code = "";
			// Action handlers receive ActionEventArgs, which adds the Einhugur.Arguments using at
			// most once.
			code += InsertEventImplementation(description.HasActionEvent, "Action", usingClauses, description, tabs, "ActionEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs);
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs);

			return code;
		}
	}
}
