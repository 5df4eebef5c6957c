/*
 * Maps a Checkbox's XML properties and event names onto a CheckboxDescription, after the base
 * mapper has handled the shared properties.
 */
using System;
using System.Xml;
using Einhugur.Forms;


namespace AppGenerator.XmlMappers
{
    class CheckboxMapper : ControlMapper
    {
        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);
            var d = (CheckboxDescription)control;
            switch (name)
            {
                case "Caption": d.Caption = value; break;
                case "Visible": d.Visible = value.ToLower() == "true"; break;
                case "Enabled": d.Enabled = value.ToLower() == "true"; break;
                case "VisualState":
                    // VisualState 1 gives Checked and 0 gives Unchecked, while any other integer,
                    // such as 2 or -1, gives Mixed. Text that is not an integer throws
                    // FormatException.
                    d.Value = Convert.ToInt32(value) == 1 ? CheckBoxState.Checked
                        : Convert.ToInt32(value) == 0 ? CheckBoxState.Unchecked
                        : CheckBoxState.Mixed;
                    break;
                case "Tooltip": d.ToolTip = value; break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var d = (CheckboxDescription)control;
            switch (eventName)
            {
                // Only "Action" sets the action flag. The focus flags each accept two names.
                case "Action": d.HasActionEvent = true; break;
                case "GotFocus":
                case "FocusReceived": d.HasGotFocusEvent = true; break;
                case "LostFocus":
                case "FocusLost": d.HasLostFocusEvent = true; break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            return new CheckboxDescription() { ControlClass = "Checkbox" };
        }
    }
}
