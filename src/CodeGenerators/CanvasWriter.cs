/*
 * Generates C# source for a canvas from a CanvasDescription. Unlike the button and checkbox
 * writers, it opens with InsertContainerControlConstructorBegin and leaves the description's
 * height alone. GetBlockForDesigner appends three focus and mouse-tracking properties, then the
 * inherited properties, then one subscriber call per event flag. GetEventsBlock walks the same
 * thirteen events in the same order to emit handler implementations. Events whose argument types
 * come from Einhugur.Arguments pass that namespace along with the type name.
 */
using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	class CanvasWriter : ControlWriter
	{
		private readonly CanvasDescription description;

		public CanvasWriter(CanvasDescription description)
		{
			this.description = description;
		}

		public override string GetControlType()
		{
			return "Canvas";
		}

		public override string GetControlName()
		{
			return description.Name;
		}

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var fieldInfo = typeof(CanvasDescription);

			// The container variant takes extraTabs twice: inside the full three-tab indent, and
			// again on its own as a third argument.
			var code = InsertContainerControlConstructorBegin(description, "\t\t\t" + extraTabs, extraTabs);
			code += InsertProperty(fieldInfo, "ShowFocusRing", description.ShowFocusRing, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "AcceptsFocus", description.AcceptsFocus, "\t\t\t" + extraTabs);
			code += InsertProperty(fieldInfo, "MouseTracking", description.MouseTracking, "\t\t\t" + extraTabs);
			code += GetInheritedProperties(description, "\t\t\t" + extraTabs);
			code += InsertControlConstructorEnd("\t\t\t" + extraTabs);
			// One subscriber call per event flag, in the same order as GetEventsBlock below, so
			// adding an event means adding it to both methods.
			code += InsertEventSubscriber(description.HasPaintEvent, "Paint", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasMouseDownEvent, "MouseDown", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasMouseUpEvent, "MouseUp", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasMouseEnteredEvent, "MouseEntered", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasMouseExitedEvent, "MouseExited", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasMouseMovedEvent, "MouseMoved", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasKeyDownEvent, "KeyDown", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasKeyUpEvent, "KeyUp", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasEnableSpecialMenuEvent, "EnableSpecialMenu", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasSpecialMenuActionEvent, "SpecialMenuAction", description, "\t\t\t" + extraTabs);
			code += InsertEventSubscriber(description.HasMouseWheelEvent, "MouseWheel", description, "\t\t\t" + extraTabs);
			code += "\n";

			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			var tabs = "\t\t";
			var code = "";
			// The last two arguments give the handler's argument type and its namespace:
			// PaintEventArgs needs Einhugur.Arguments, while the focus, enter and exit events use
			// EventArgs and pass no namespace.
			code += InsertEventImplementation(description.HasPaintEvent, "Paint", usingClauses, description, tabs, "PaintEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs, "EventArgs");
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs, "EventArgs");
			// MouseDown and MouseUp share MouseClickEventArgs, whereas MouseMoved below takes
			// MouseEventArgs.
			code += InsertEventImplementation(description.HasMouseDownEvent, "MouseDown", usingClauses, description, tabs, "MouseClickEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasMouseUpEvent, "MouseUp", usingClauses, description, tabs, "MouseClickEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasMouseEnteredEvent, "MouseEntered", usingClauses, description, tabs, "EventArgs");
			code += InsertEventImplementation(description.HasMouseExitedEvent, "MouseExited", usingClauses, description, tabs, "EventArgs");
			code += InsertEventImplementation(description.HasMouseMovedEvent, "MouseMoved", usingClauses, description, tabs, "MouseEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasKeyDownEvent, "KeyDown", usingClauses, description, tabs, "KeyEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasKeyUpEvent, "KeyUp", usingClauses, description, tabs, "KeyEventArgs", "Einhugur.Arguments");
			// Split over two lines only for length; it passes the same namespace as the other
			// non-EventArgs events.
			code += InsertEventImplementation(description.HasEnableSpecialMenuEvent, "EnableSpecialMenu", usingClauses, description, tabs, "SpecialMenuEventEnablerArgs",
				"Einhugur.Arguments");
			code += InsertEventImplementation(description.HasSpecialMenuActionEvent, "SpecialMenuAction", usingClauses, description, tabs, "SpecialMenuEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasMouseWheelEvent, "MouseWheel", usingClauses, description, tabs, "MouseWheelEventArgs", "Einhugur.Arguments");

			return code;
		}
	}
}
