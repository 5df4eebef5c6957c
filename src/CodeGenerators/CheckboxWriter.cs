/*
 * Generates C# source for a checkbox from a CheckboxDescription. It follows the same sequence as
 * the other writers: constructor start, own properties, inherited properties, constructor end,
 * then subscribers. Its one special case is the three-state Value, which is written as an enum
 * literal; a mixed value also turns on AllowsMixedState. GetEventsBlock covers the same three
 * events as the subscriber calls.
 */
using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	class CheckboxWriter : ControlWriter
	{
		private readonly CheckboxDescription description;

		public CheckboxWriter(CheckboxDescription description)
		{
			this.description = description;
		}

		public override string GetControlType()
		{
			return "Checkbox";
		}

		public override string GetControlName()
		{
			return description.Name;
		}

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var fieldInfo = typeof(CheckboxDescription);

			var code = InsertControlConstructorBegin(description, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "Caption", description.Caption, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "Enabled", description.Enabled, "\t\t\t" + extraTabs);
			// AllowsMixedState is written ahead of Value, so in the generated code the checkbox
			// already allows the mixed state when Value is set to Mixed. For Unchecked or Checked
			// it is left out.
			if (description.Value == Einhugur.Forms.CheckBoxState.Mixed)
			{
				code += InsertProperty(fieldInfo, "AllowsMixedState", true, "\t\t\t" + extraTabs);
			}
			// Maps the enum to its source text: Unchecked and Checked map directly, and any other
			// value, Mixed included, becomes CheckBoxState.Mixed.
			code += InsertEnumProperty(fieldInfo, "Value", description.Value == Einhugur.Forms.CheckBoxState.Unchecked ? "CheckBoxState.Unchecked" : description.Value == Einhugur.Forms.CheckBoxState.Checked ? "CheckBoxState.Checked" :
				"CheckBoxState.Mixed", "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "ToolTip", description.ToolTip, "\t\t\t" + extraTabs);
			code += GetInheritedProperties(description, "\t\t\t" + extraTabs);
			code += InsertControlConstructorEnd("\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasActionEvent, "Action", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, "\t\t\t" + extraTabs);
			code += "\n";

			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			var tabs = "\t\t";
			var code = "";
			// Action uses ActionEventArgs from Einhugur.Arguments, while the two focus events use
			// plain EventArgs.
			code += InsertEventImplementation(description.HasActionEvent, "Action", usingClauses, description, tabs, "ActionEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs, "EventArgs");
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs, "EventArgs");

			return code;
		}
	}
}
