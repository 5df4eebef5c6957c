using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace AppGenerator.CodeGenerators
{
	/// <summary>
	/// Base for the per-control writers. Each one writes a field declaration, a designer block with
	/// the constructor and non-default properties, and event handler stubs.
	/// </summary>
	internal abstract class ControlWriter
	{
		/// <summary>
		/// Designer and implementation indentation both start at two tabs, and nested blocks add
		/// tabs on top of these.
		/// </summary>
		protected const string BaseTabsInDesigner = "\t\t";
		protected const string BaseTabsInImplementation = "\t\t";

		public abstract string GetControlName();
		public abstract string GetControlType();
		public abstract string GetBlockForDesigner(string extraTabs = "");
		public abstract string GetEventsBlock(Dictionary<string, string> usingClauses);

		/// <summary>
		/// Maps a saved ControlClass name to its writer. Returns null for an unknown class, and
		/// callers skip such controls. A description whose runtime type does not match its
		/// ControlClass throws on the cast.
		/// </summary>
		public static ControlWriter Create(ControlDescription control)
		{
			switch (control.ControlClass)
			{
				case "Button": return new ButtonWriter((ButtonDescription)control);
				case "TextField": return new TextFieldWriter((TextFieldDescription)control);
				case "Canvas": return new CanvasWriter((CanvasDescription)control);
				case "Checkbox": return new CheckboxWriter((CheckboxDescription)control);
				case "RadioButton": return new RadioButtonWriter((RadioButtonDescription)control);
				case "Label": return new LabelWriter((LabelDescription)control);
				case "GroupBox": return new GroupBoxWriter((GroupBoxDescription)control);
				case "TabControl": return new TabControlWriter((TabControlDescription)control);
				case "ProgressBar": return new ProgressBarWriter((ProgressBarDescription)control);
				case "PopupButton": return new PopupButtonWriter((PopupButtonDescription)control);
				case "WebBrowserControl": return new WebBrowserWriter((WebBrowserDescription)control);
				case "Scrollbar": return new ScrollbarWriter((ScrollBarDescription)control);
			}
			return null;
		}

		public virtual string GetDeclaration()
		{
			return $"{BaseTabsInDesigner}private {GetControlType()} {GetControlName()};\n";
		}

		protected string GetInheritedProperties(ControlDescription description, string tabs)
		{
			string code = "";
			var controlType = typeof(ControlDescription);

			code += InsertProperty(controlType, nameof(description.Visible), description.Visible, tabs, false);
			code += InsertProperty(controlType, nameof(description.LockLeft), description.LockLeft, tabs, false);
			code += InsertProperty(controlType, nameof(description.LockTop), description.LockTop, tabs, false);
			code += InsertProperty(controlType, nameof(description.LockBottom), description.LockBottom, tabs, false);
			code += InsertProperty(controlType, nameof(description.LockRight), description.LockRight, tabs, false);

			return code;
		}

		/// <summary>
		/// Writes an empty handler named Name_EventName, which must match the name
		/// InsertEventSubscriber wires up. A needed namespace is recorded once in usingClauses, as
		/// both key and value.
		/// </summary>
		protected string InsertEventImplementation(bool hasEvent, string eventName, Dictionary<string, string> usingClauses, ControlDescription description, string tabs, string argsType = "EventArgs", string usingAddition = "")
		{
			string code = "";

			if (hasEvent)
			{
				code += $"{tabs}private void {description.Name}_{eventName}(object sender, {argsType} e)\n";
				code += $"{tabs}" + "{\n";
				code += $"{tabs}\t" + "//Insert your code here for " + description.Name + " " + eventName + " event here\n";
				code += $"{tabs}" + "}\n";
				code += "\n";

				if (!string.IsNullOrEmpty(usingAddition) && !usingClauses.ContainsKey(usingAddition) )
				{
					usingClauses.Add(usingAddition, usingAddition);
				}
			}


			return code;
		}

		/// <summary>
		/// Written after the object initializer is closed, since += cannot appear inside an
		/// initializer.
		/// </summary>
		protected string InsertEventSubscriber(bool hasEvent, string eventName, ControlDescription description, string tabs)
		{
			string code = "";

			if (hasEvent)
			{
				code += $"{tabs}{description.Name}.{eventName} += {description.Name}_{eventName};\n";
			}

			return code;
		}

		protected string InsertControlConstructorBegin(ControlDescription description, string tabs)
		{
			string code = "";
			code += tabs + string.Format(CultureInfo.InvariantCulture, "{0} = new {1}({2}, {3}, {4}, {5})\n", description.Name, GetControlType(), description.Left, description.Top, description.Width, description.Height);
			code += tabs + "{\n";

			return code;

		}

		/// <summary>
		/// Container children are built inside a lambda that returns them as a Control[], one
		/// indentation level deeper than the container.
		/// </summary>
		protected string InsertContainerControlConstructorBegin(ControlDescription description, string tabs, string extraTabs)
		{
			string code = "";
			code += tabs + string.Format(CultureInfo.InvariantCulture, "{0} = new {1}({2}, {3}, {4}, {5}, () =>\n", description.Name, GetControlType(), description.Left, description.Top, description.Width, description.Height);
			code += tabs + "{\n";

			string implementation = "";
			string returnCode = "";
			foreach (var control in ((IContainerControlDescription)description).Controls)
			{
				var writer = ControlWriter.Create(control);
				if (writer != null)
				{
					implementation += writer.GetBlockForDesigner(extraTabs + "\t") + "\n";
					// The last control in the list gets no trailing comma.
					returnCode += tabs + "\t\t" + control.Name + ((control == ((IContainerControlDescription)description).Controls.Last()) ? "" : ",") + "\n";
				}
			}

			code += implementation + tabs + "\treturn new Control[]\n" + tabs + "\t{\n" + returnCode + "\n" + tabs + "\t};\n";

			code += tabs + "})\n";
			code += tabs + "{\n";

			return code;

		}

		protected string InsertControlConstructorEnd(string tabs)
		{
			return tabs + "};\n";
		}

		/// <summary>
		/// Returns an empty string when the value equals the field's ModelDefault value, so only
		/// non-default values are written. The comparison is textual, so a default must be stored
		/// in the same text form this method writes. propertyName must name a public field of
		/// descriptionType; otherwise GetField returns null and this throws.
		/// </summary>
		protected string InsertProperty(Type descriptionType, string propertyName, string value, string tabs, bool isLast = false)
		{
			var attrs = descriptionType.GetField(propertyName).GetCustomAttributes(typeof(ModelDefaultAttribute), false);
			if (attrs.Any())
			{
				if (value == (attrs[0] as ModelDefaultAttribute)?.Value)
				{
					return "";
				}
			}

			// Every line ends with a comma unless isLast is set; object initializers accept a
			// trailing comma.
			return tabs + "\t" + propertyName + " = \"" + GeneratorUtils.EscapeString(value) + "\"" + (isLast ? "" : ",") + "\n";
		}

		protected string InsertProperty(Type descriptionType, string propertyName, double value, string tabs, bool isLast = false)
		{
			var attrs = descriptionType.GetField(propertyName).GetCustomAttributes(typeof(ModelDefaultAttribute), false);
			if (attrs.Any())
			{
				// "0.0#" keeps one or two decimals, so 12 becomes "12.0" and 0.5 stays "0.5". A
				// default stored as "12" would not match "12.0".
				if (value.ToString("0.0#", CultureInfo.InvariantCulture) == (attrs[0] as ModelDefaultAttribute)?.Value)
				{
					return "";
				}
			}

			return tabs + "\t" + propertyName + " = " + value.ToString("0.0#", CultureInfo.InvariantCulture) + (isLast ? "" : ",") + "\n";
		}

		/// <summary>
		/// Unlike the other overloads, a name without a matching field is still written, with no
		/// default check.
		/// </summary>
		protected string InsertProperty(Type descriptionType, string propertyName, bool value, string tabs, bool isLast = false)
		{
			var field = descriptionType.GetField(propertyName);
			if (field != null)
			{
				var attrs = field.GetCustomAttributes(typeof(ModelDefaultAttribute), false);
				if (attrs.Any())
				{
					// Compared case-insensitively and written in lowercase, so True becomes the C#
					// literal true.
					if (value.ToString().ToLower() == (attrs[0] as ModelDefaultAttribute)?.Value.ToLower())
					{
						return "";
					}
				}
			}


			return tabs + "\t" + propertyName + " = " + value.ToString().ToLower() + (isLast ? "" : ",") + "\n";
		}

		protected string InsertProperty(Type descriptionType, string propertyName, int value, string tabs, bool isLast = false)
		{
			var attrs = descriptionType.GetField(propertyName).GetCustomAttributes(typeof(ModelDefaultAttribute), false);
			if (attrs.Any())
			{
				if (value.ToString() == (attrs[0] as ModelDefaultAttribute)?.Value)
				{
					return "";
				}
			}

			return tabs + "\t" + propertyName + " = " + value + (isLast ? "" : ",") + "\n";
		}

		/// <summary>
		/// value is already code text, such as "TextAlignment.Left", and is written without quotes.
		/// </summary>
		protected string InsertEnumProperty(Type descriptionType, string propertyName, string value, string tabs, bool isLast = false)
		{
			var attrs = descriptionType.GetField(propertyName).GetCustomAttributes(typeof(ModelDefaultAttribute), false);
			if (attrs.Any())
			{
				if (value == (attrs[0] as ModelDefaultAttribute)?.Value)
				{
					return "";
				}
			}

			return tabs + "\t" + propertyName + " = " + value + (isLast ? "" : ",") + "\n";
		}

		protected string InsertColorProperty(Type descriptionType, string propertyName, uint value, string tabs, bool isLast = false)
		{
			var attrs = descriptionType.GetField(propertyName).GetCustomAttributes(typeof(ModelDefaultAttribute), false);
			if (attrs.Any())
			{
				if (value.ToString() == (attrs[0] as ModelDefaultAttribute)?.Value)
				{
					return "";
				}
			}

			// The color is written as a library call built from the packed value, not as the
			// number itself.
			return tabs + "\t" + propertyName + " = " + GeneratorUtils.ColorToCode(value) + (isLast ? "" : ",") + "\n";
		}
	}
}
