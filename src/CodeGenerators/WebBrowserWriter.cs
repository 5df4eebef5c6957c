using System.Collections.Generic;

namespace AppGenerator.CodeGenerators
{
	internal class WebBrowserWriter : ControlWriter
	{
		private readonly WebBrowserDescription description;

		public WebBrowserWriter(WebBrowserDescription description)
		{
			this.description = description;
		}

		public override string GetControlType() => "WebBrowserControl";

		public override string GetControlName() => description.Name;

		public override string GetBlockForDesigner(string extraTabs = "")
		{
			var controlType = typeof(WebBrowserDescription);
			string tabs = BaseTabsInDesigner + "\t" + extraTabs;

			string code = InsertControlConstructorBegin(description,tabs);

			code += InsertProperty(controlType, nameof(description.Enabled), description.Enabled, tabs, false);
			code += InsertProperty(controlType, nameof(description.ToolTip), description.ToolTip, tabs, false);

			code += GetInheritedProperties(description, tabs);

			code += InsertControlConstructorEnd(tabs);

			// Subscriptions are written after the initializer's closing brace, and each event name
			// must match the suffix of its stub in GetEventsBlock.
			code += InsertEventSubscriber(description.HasGotFocusEvent, "GotFocus", description, tabs);
			code += InsertEventSubscriber(description.HasLostFocusEvent, "LostFocus", description, tabs);
			code += InsertEventSubscriber(description.HasNavigationStartedEvent, "NavigationStarted", description, tabs);
			code += InsertEventSubscriber(description.HasNavigationCompletedEvent, "NavigationCompleted", description, tabs);
			code += InsertEventSubscriber(description.HasNavigationErrorEvent, "NavigationError", description, tabs);

			code += "\n";
			return code;
		}

		public override string GetEventsBlock(Dictionary<string, string> usingClauses)
		{
			string tabs = BaseTabsInImplementation;

			string code = "";
			code += InsertEventImplementation(description.HasGotFocusEvent, "GotFocus", usingClauses, description, tabs);
			code += InsertEventImplementation(description.HasLostFocusEvent, "LostFocus", usingClauses, description, tabs);
			// Navigation events use UrlEventArgs and errors use NavigationErrorEventArgs, both
			// from Einhugur.Arguments. The dictionary keeps that using to a single entry across
			// every call that shares it.
			code += InsertEventImplementation(description.HasNavigationStartedEvent, "NavigationStarted", usingClauses, description, tabs, "UrlEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasNavigationCompletedEvent, "NavigationCompleted", usingClauses, description, tabs, "UrlEventArgs", "Einhugur.Arguments");
			code += InsertEventImplementation(description.HasNavigationErrorEvent, "NavigationError", usingClauses, description, tabs, "NavigationErrorEventArgs", "Einhugur.Arguments");

			return code;
		}
	}
}
