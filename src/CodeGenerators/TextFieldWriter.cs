using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	internal class TextFieldWriter : ControlWriter
	{
		private readonly TextFieldDescription description;

		public TextFieldWriter(TextFieldDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "TextField";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(TextFieldDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertControlConstructorBegin(description, tabs);

			code += InsertProperty(controlType, nameof(description.Text), description.Text, tabs, false);
			code += InsertProperty(controlType, nameof(description.Enabled), description.Enabled, tabs, false);
			code += InsertProperty(controlType, nameof(description.MaximumLength), description.MaximumLength, tabs, false);
			code += InsertProperty(controlType, nameof(description.ShowFocusRing), description.ShowFocusRing, tabs, false);
			code += InsertProperty(controlType, nameof(description.HasFrame), description.HasFrame, tabs, false);
			code += InsertProperty(controlType, nameof(description.Tooltip), description.Tooltip, tabs, false);
			code += InsertProperty(controlType, nameof(description.Placeholder), description.Placeholder, tabs, false);
			code += InsertProperty(controlType, nameof(description.Editable), description.Editable, tabs, false);
			// Colors are compared to their default as the decimal text of the packed uint, and
			// only then turned into a Color call.
			code += InsertColorProperty(controlType, nameof(description.TextColor), description.TextColor, tabs, false);
			code += InsertColorProperty(controlType, nameof(description.BackgroundColor), description.BackgroundColor, tabs, false);
			// HasBackgroundColor is written on its own terms, so BackgroundColor is written
			// whenever it differs from its default, whatever this flag holds.
			code += InsertProperty(controlType, nameof(description.HasBackgroundColor), description.HasBackgroundColor, tabs, false);



			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			// Each subscriber here pairs with a stub in GetEventsBlock that has the same flag and
			// event name; renaming one side breaks the generated code.
			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, tabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, tabs);
			code += InsertEventSubscriber(description.HasTextChangeEvent, "TextChanged", description, tabs);
			code += InsertEventSubscriber(description.HasKeyDownEvent, "KeyDown", description, tabs);
			code += InsertEventSubscriber(description.HasKeyUpEvent, "KeyUp", description, tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			string tabs = BaseTabsInImplementation;

			string code = "";
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs);
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs);
			code += InsertEventImplementation(description.HasTextChangeEvent, "TextChanged", usingClauses, description, tabs);
			// Key events take KeyEventArgs from Einhugur.Arguments, and the using is added once
			// however many key events there are.
			code += InsertEventImplementation(description.HasKeyDownEvent, "KeyDown", usingClauses, description, tabs, "KeyEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasKeyUpEvent, "KeyUp", usingClauses, description, tabs, "KeyEventArgs", "Einhugur.Arguments");


			return code;
		}
	}
}
