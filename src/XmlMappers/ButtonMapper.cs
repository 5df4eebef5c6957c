/*
 * Maps a Button's XML properties and event names onto a ButtonDescription. Base properties are
 * handled first, and names the switch does not list are ignored.
 */
using System;
using System.Xml;


namespace AppGenerator.XmlMappers
{
    class ButtonMapper : ControlMapper
    {

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);
            // The cast throws InvalidCastException unless the description came from
            // CreateDescription below.
            var d = (ButtonDescription)control;
            switch (name)
            {
                case "Caption": d.Caption = value; break;
                // The comparison ignores case, so "True" and "TRUE" give true. Any other text,
                // such as "1", gives false.
                case "Visible": d.Visible = value.ToLower() == "true"; break;
                case "Enabled": d.Enabled = value.ToLower() == "true"; break;
                case "Default": d.IsDefaultButton = value.ToLower() == "true"; break;
                case "Cancel": d.IsCancelButton = value.ToLower() == "true"; break;
                case "Tooltip": d.ToolTip = value; break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var button = (ButtonDescription)control;
            switch (eventName)
            {
                // Two event names set each flag, so "Action" and "Pressed" both turn on
                // HasPressedEvent. Unknown names leave every flag unchanged.
                case "Action":
                case "Pressed":
                    button.HasPressedEvent = true;
                    break;
                case "GotFocus":
                case "FocusReceived":
                    button.HasGotFocusEvent = true;
                    break;
                case "LostFocus":
                case "FocusLost":
                    button.HasLostFocusEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            return new ButtonDescription() {  ControlClass = "Button"};
        }
    }
}
