/*
 * Builds pieces of C# source text for a generated window class from a WindowDescription. Control
 * declarations, creation blocks and event stubs come from a ControlWriter made for each control.
 * The class itself writes the top-level control array, the assignments to prm that set up the
 * window, and stubs for window events. Event methods add namespaces to the shared usingClauses
 * dictionary, so GetUsingClauses only lists them when called after GetControlEvents and
 * GetEventsBlock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AppGenerator.CodeGenerators {
	class WindowWriter {

		/// <summary>
		/// Returns an empty string when checkParam is false. Otherwise it writes an empty override
		/// stub at the given indent and stores usingAddition keyed by itself, so several events
		/// that need one namespace still give a single using line.
		/// </summary>
		string InsertEvent (bool checkParam, string eventName, Dictionary<string, string> usingClauses, string tabs, string parameters = "", string usingAddition = "")
		{
			var result = "";
			if (checkParam) {
				result += tabs + "protected override void " + eventName + "(" + parameters + ")\n";
				result += tabs + "{\n";
				result += tabs + "\t// Put your code for the " + eventName + " event here.\n";
				result += tabs + "}\n\n";

				if (!string.IsNullOrEmpty (usingAddition) && !usingClauses.ContainsKey (usingAddition))
					usingClauses.Add (usingAddition, usingAddition);
			}

			return result;
		}

		/// <summary>
		/// Controls for which ControlWriter.Create returns null are skipped here and in the other
		/// control methods.
		/// </summary>
		public string GetControlVariables (WindowDescription window)
		{
			var result = "";

			foreach (var c in window.Controls) {
				var writer = ControlWriter.Create (c);
				if (writer == null)
					continue;
                result += writer.GetDeclaration();
			}

			return result;
		}

        /// <summary>
        /// Only controls with a null or empty InitialParent get a creation block here, each
        /// followed by a blank line.
        /// </summary>
        public string GetControlCreation (WindowDescription window)
		{
			var result = "";

			foreach (var c in window.Controls) {
				if (!string.IsNullOrEmpty (c.InitialParent))
					continue;
		
				var writer = ControlWriter.Create (c);
				if (writer == null)
					continue;

				result += writer.GetBlockForDesigner ("") + "\n";
			}

			return result;
		}

		/// <summary>
		/// Each writer's events block may add namespaces to usingClauses.
		/// </summary>
		public string GetControlEvents (WindowDescription window, Dictionary<string, string> usingClauses)
		{
			var result = "";

			foreach (var c in window.Controls) {
				var writer = ControlWriter.Create (c);
				if (writer == null)
					continue;

				result += writer.GetEventsBlock (usingClauses) + "\n";
			}			

			return result;
		}

		/// <summary>
		/// The comma is left out only after the last entry of window.Controls. If that control is
		/// skipped, the entry before it keeps a trailing comma, which C# array initializers accept.
		/// </summary>
		public string GetControlCollection (WindowDescription window)
		{
			var tabs = "\t\t\t";
			var result = "";

			result += tabs + "return new Control[]\n";
			result += tabs + "{\n";
			foreach (var c in window.Controls) {
				if (ControlWriter.Create (c) == null)
					continue;
				if (!string.IsNullOrEmpty (c.InitialParent))
					continue;

				result += tabs + "\t" + c.Name + (c == window.Controls.Last () ? "" : ",") + "\n";
			}
			result += tabs + "};\n";

			return result;
		}

		public string GetSetupWindow (WindowDescription window)
		{
			var tabs = "\t\t\t";
			var result = "";

			// The invariant culture with "0.00" keeps a period as decimal separator on any locale,
			// so 12.5 is written as "12.50f".
			result += tabs + "prm.Left = " + window.Left.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "f;\n";
			result += tabs + "prm.Top = " + window.Top.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "f;\n";
			result += tabs + "prm.Width = " + window.Width.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "f;\n";
			result += tabs + "prm.Height = " + window.Height.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "f;\n";
			result += tabs + "prm.Title = \"" + GeneratorUtils.EscapeString(window.Title) + "\";\n";
			// The cast truncates, so 32000.7 also leaves the line out; any other integer part
			// writes it.
			if ((int)window.MaxHeight != 32000)
				result += tabs + "prm.MaxHeight = " + window.MaxHeight.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "f;\n";
			if ((int)window.MaxWidth != 32000)
				result += tabs + "prm.MaxWidth = " + window.MaxWidth.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "f;\n";

			// Titled is always set; the other flags are OR-ed on.
			var flags = "WindowStyle.Titled";
			if (window.Resizeable)
				flags += " | WindowStyle.Resizable";
			if (window.HasCloseButton)
				flags += " | WindowStyle.HasCloseButton";
			if (window.HasMinimizeButton)
				flags += " | WindowStyle.HasMinimizeButton";
			result += tabs + "prm.Style = " + flags + ";\n";

			result += tabs + "prm.InitialPlacement = WindowPlacement.Center;\n";

			return result;
		}

		public string GetEventsBlock (WindowDescription window, Dictionary<string, string> usingClauses)
		{
			var tabs = "\t\t";
			var result = "";

			result += InsertEvent (window.HasOpeningEvent, "Opening", usingClauses, tabs);
			result += InsertEvent (window.HasClosingEvent, "Closing", usingClauses, tabs);
			// Paint is the only event here that adds a namespace.
			result += InsertEvent (window.HasPaintEvent, "Paint", usingClauses, tabs, 
				"GraphicsContext g", "Einhugur.Drawing");
			result += InsertEvent (window.HasMouseWheelEvent, "MouseWheel", usingClauses, tabs,
				"nfloat x, nfloat y, nfloat scrollingDeltaX, nfloat scrollingDeltaY, bool hasPreciseScrollingDeltas");
			result += InsertEvent (window.HasMouseDownEvent, "MouseDown", usingClauses, tabs,
				"nfloat x, nfloat y, MouseButton button");
			result += InsertEvent (window.HasMouseUpEvent, "MouseUp", usingClauses, tabs,
				"nfloat x, nfloat y, MouseButton button");
			result += InsertEvent (window.HasMouseEnteredEvent, "MouseEntered", usingClauses, tabs);
			result += InsertEvent (window.HasMouseExitedEvent, "MouseExited", usingClauses, tabs);
			result += InsertEvent (window.HasMouseMovedEvent, "MouseMoved", usingClauses, tabs,
				"nfloat x, nfloat y");

			return result;
		}

		/// <summary>
		/// Writes one unindented using line per stored value, in the dictionary's enumeration
		/// order.
		/// </summary>
		public string GetUsingClauses (Dictionary<string, string> usingClauses)
		{
			var tabs = "";
			var result = "";

			foreach (var block in usingClauses.Values)
				result += tabs + "using " + block + ";\n";

			return result;
		}
	}
}
