/*
 * Maps HTML viewer controls from the project XML onto a WebBrowserDescription. Besides visibility,
 * enabled state and tooltip, it turns document and error event names into navigation event flags.
 */
using System;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    internal class WebBrowserMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            // The shared ControlMapper handling runs before these cases, for every property name.
            base.MapProperty(name, value, node, control);

            var webBrowserControl = (WebBrowserDescription)control;

            switch (name)
            {
                case "Visible":
                    webBrowserControl.Visible = value.ToLower() == "true";
                    break;
                case "Enabled":
                    webBrowserControl.Enabled = value.ToLower() == "true";
                    break;
                case "Tooltip":
                    webBrowserControl.ToolTip = value;
                    break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var webBrowserControl = (WebBrowserDescription)control;

            // Each focus flag is set by either of two names, while the document and error events
            // have one name each; any other name leaves the description unchanged.
            switch (eventName)
            {
                case "GotFocus":
                case "FocusReceived":
                    webBrowserControl.HasGotFocusEvent = true;
                    break;
                case "LostFocus":
                case "FocusLost":
                    webBrowserControl.HasLostFocusEvent = true;
                    break;
                case "DocumentBegin":
                    webBrowserControl.HasNavigationStartedEvent = true;
                    break;
                case "DocumentComplete":
                    webBrowserControl.HasNavigationCompletedEvent = true;
                    break;
                case "Error":
                    webBrowserControl.HasNavigationErrorEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            // ControlClass is WebBrowserControl although the XML classes routed here are
            // HTMLViewer and DesktopHTMLViewer.
            return new WebBrowserDescription
            {
                ControlClass = "WebBrowserControl"
            };
        }
        #endregion
    }
}
