using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	internal class ScrollbarWriter : ControlWriter
	{
		private readonly ScrollBarDescription description;

		public ScrollbarWriter(ScrollBarDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "Scrollbar";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(ScrollBarDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertControlConstructorBegin(description, tabs);

			code += InsertProperty(controlType, nameof(description.Enabled), description.Enabled, tabs, false);
			// Minimum, Maximum, Value, LineStep and PageStep go through the overload for their
			// declared type, so each is compared to its default in that type's text form.
			code += InsertProperty(controlType, nameof(description.Minimum), description.Minimum, tabs, false);
			code += InsertProperty(controlType, nameof(description.Maximum), description.Maximum, tabs, false);
			code += InsertProperty(controlType, nameof(description.Value), description.Value, tabs, false);
			code += InsertProperty(controlType, nameof(description.LineStep), description.LineStep, tabs, false);
			code += InsertProperty(controlType, nameof(description.PageStep), description.PageStep, tabs, false);
			code += InsertProperty(controlType, nameof(description.LiveScrolling), description.LiveScrolling, tabs, false);
			code += InsertProperty(controlType, nameof(description.ToolTip), description.ToolTip, tabs, false);

			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			// The subscription is written after the closing brace, because += is not allowed
			// inside an object initializer.
			code += InsertEventSubscriber(description.HasValueChangedEvent, "ValueChanged", description, tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			string tabs = BaseTabsInImplementation;

			string code = "";
			// The ValueChanged stub takes ActionEventArgs and records the Einhugur.Arguments using.
			code += InsertEventImplementation(description.HasValueChangedEvent, "ValueChanged", usingClauses, description, tabs, "ActionEventArgs", "Einhugur.Arguments");

			return code;
		}
	}
}
