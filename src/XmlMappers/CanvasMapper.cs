/*
 * Maps a Canvas's XML properties and event names onto a CanvasDescription. Shared layout
 * properties go to the base mapper first.
 */
using System;
using System.Xml;


namespace AppGenerator.XmlMappers
{
    class CanvasMapper : ControlMapper
    {
        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);
            var d = (CanvasDescription)control;
            switch (name)
            {
                // The flags are set by a case-insensitive compare with "true", and any other text
                // gives false.
                case "Visible": d.Visible = value.ToLower() == "true";break;
                case "Enabled": d.Enabled = value.ToLower() == "true"; break;
                case "AllowFocus": d.AcceptsFocus = value.ToLower() == "true"; break;
                case "AllowFocusRing": d.ShowFocusRing = value.ToLower() == "true"; break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var c = (CanvasDescription)control;
            switch (eventName)
            {
                // Each event name sets its own flag, and no name here has an alias. For example,
                // "GotFocus" is accepted, but "FocusReceived" is ignored for canvases, unlike for
                // buttons and checkboxes.
                case "Paint": c.HasPaintEvent = true; break;
                case "GotFocus": c.HasGotFocusEvent = true; break;
                case "LostFocus": c.HasLostFocusEvent = true; break;
                case "MouseDown": c.HasMouseDownEvent = true; break;
                case "MouseUp": c.HasMouseUpEvent = true; break;
                case "MouseEnter": c.HasMouseEnteredEvent = true; break;
                case "MouseExit": c.HasMouseExitedEvent = true; break;
                case "MouseMoved": c.HasMouseMovedEvent = true; break;
                case "KeyDown": c.HasKeyDownEvent = true; break;
                case "KeyUp": c.HasKeyUpEvent = true; break;
                case "MouseWheel": c.HasMouseWheelEvent = true; break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            return new CanvasDescription() { ControlClass = "Canvas" };
        }
    }
}
