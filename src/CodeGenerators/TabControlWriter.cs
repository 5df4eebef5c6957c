using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AppGenerator.CodeGenerators
{
	internal class TabControlWriter : ControlWriter
	{
		private readonly TabControlDescription description;

		public TabControlWriter(TabControlDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "TabControl";

		public override string GetControlName() => description.Name;

		/// <summary>
		/// Besides the control field, declares one TabControl.Tab field per tab, named Name + "Tab"
		/// + n with n counting from 1. The constructor block must use the same names.
		/// </summary>
		public override string GetDeclaration()
		{
			var declaration = base.GetDeclaration();
			int n = 1;
			foreach (var tab in description.Tabs)
			{
				declaration += $"{BaseTabsInDesigner}private TabControl.Tab {GetControlName()}Tab{n};\n";
				n++;
			}

			return declaration;
		}

		private string InsertTabControlConstructorBegin(string tabs)
		{
			string code = "";
			code += tabs + string.Format(CultureInfo.InvariantCulture, "{0} = new {1}({2}, {3}, {4}, {5}, () =>\n", description.Name, GetControlType(), description.Left, description.Top, description.Width, description.Height);
			code += tabs + "{\n";

			int n = 1;
			foreach (var tab in description.Tabs)
			{
				code += tabs + string.Format("\t{0}Tab{1} = new TabControl.Tab(() =>\n", GetControlName(), n);
				code += tabs + "\t{\n";

				string implementation = "";
				string returnCode = "";
				foreach (var control in ((IContainerControlDescription)description).Controls)
				{
					// TabPanelIndex is 1-based here, so a control with index 2 goes into the
					// second tab. A control whose index matches no tab is not written at all.
					if (control.TabPanelIndex == n)
					{
						var writer = ControlWriter.Create(control);
						if (writer != null)
						{
							// Children are indented by a fixed two extra tabs, whatever the tab
							// control's own nesting.
							implementation += writer.GetBlockForDesigner("\t\t") + "\n";
							returnCode += tabs + "\t\t\t" + control.Name + ((control == ((IContainerControlDescription)description).Controls.Last()) ? "" : ",") + "\n";
						}
					}
				}

				code += implementation + tabs + "\t\treturn new Control[]\n" + tabs + "\t\t{\n" + returnCode + "\n" + tabs + "\t\t};\n";

				code += tabs + "\t})\n";
				code += tabs + "\t{\n";
				code += tabs + "\t\tCaption = \"" + GeneratorUtils.EscapeString(tab.Caption) + "\"\n";
				code += tabs + "\t};\n\n";
				n++;
			}
			// index + 1 repeats the 1-based names from the declaration; for example, two tabs on
			// "tabs1" give {tabs1Tab1, tabs1Tab2}.
			code += tabs + "\treturn new TabControl.Tab[] {" + string.Join(", ", description.Tabs.Select((x, index) => GetControlName() + "Tab" + (index + 1).ToString())) + "};\n";
			code += tabs + "})\n";
			code += tabs + "{\n";

			return code;

		}

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertTabControlConstructorBegin(tabs);

			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			code += InsertEventSubscriber(description.HasTabSelectedEvent, "TabSelected", description, tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			string tabs = BaseTabsInImplementation;

			string code = "";
			code += InsertEventImplementation(description.HasTabSelectedEvent, "TabSelected", usingClauses, description, tabs);

			return code;
		}
	}
}
