using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	internal class GroupBoxWriter : ControlWriter
	{
		private readonly GroupBoxDescription description;

		public GroupBoxWriter(GroupBoxDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "GroupBox";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(GroupBoxDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			// Opens the constructor with the children's lambda. Caption and the inherited
			// properties then go into the initializer that follows it.
			string code = InsertContainerControlConstructorBegin(description, tabs, extraTabs);

			code += InsertProperty(controlType, nameof(description.Caption), description.Caption, tabs, false);

			// Inherited properties come after the control's own ones, inside the same initializer.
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
