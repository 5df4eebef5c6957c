/*
 * Generates C# source text for a button from a ButtonDescription. GetBlockForDesigner emits the
 * construction code, property assignments and event subscriptions, and GetEventsBlock emits
 * handler implementations. Both read the one description field and list the same three events with
 * the same flags.
 */
using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	class ButtonWriter : ControlWriter
	{
		private readonly ButtonDescription description;

		public ButtonWriter(ButtonDescription description)
		{
			this.description = description;
		}

		public override string GetControlType()
		{
			return "Button";
		}

		public override string GetControlName()
		{
			return description.Name;
		}

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var fieldInfo = typeof(ButtonDescription);
			// Sets the height to 24 on the shared description before InsertControlConstructorBegin
			// receives it, overwriting whatever value it held; the change stays on the object
			// after this call.
			description.Height = 24;

			// Every generated line is indented three tabs plus extraTabs, so callers nesting
			// controls pass additional tabs.
			var code = InsertControlConstructorBegin(description, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "Caption", description.Caption, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "Enabled", description.Enabled, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "IsDefaultButton", description.IsDefaultButton, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "IsCancelButton", description.IsCancelButton, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "ToolTip", description.ToolTip, "\t\t\t" + extraTabs);
			code += GetInheritedProperties(description, "\t\t\t" + extraTabs);
			code += InsertControlConstructorEnd("\t\t\t" + extraTabs);
			// Event subscriptions are appended only after the constructor block has been closed.
			code += InsertEventSubscriber(description.HasPressedEvent, "Pressed", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, "\t\t\t" + extraTabs);
			code += "\n";

			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			// Handler code sits two tabs deep, one less than the designer code above.
			var tabs = "\t\t";
			var code = "";
			// All three events use plain EventArgs, so no namespace argument is passed, unlike the
			// canvas and checkbox writers.
			code += InsertEventImplementation(description.HasPressedEvent, "Pressed", usingClauses, description, tabs, "EventArgs");
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs, "EventArgs");
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs, "EventArgs");

			return code;
		}
	}
}
