/*
 * Maps a Label's XML properties onto a LabelDescription. The label's text arrives under the name
 * "Text" but is stored as Caption. Its MapEvent is empty, so no label events are recorded.
 */
using System;
using System.Xml;
using Einhugur.Forms;


namespace AppGenerator.XmlMappers
{
    class LabelMapper : ControlMapper
    {
        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);
            var d = (LabelDescription)control;
            switch (name)
            {
                case "Text": d.Caption = value; break;
                case "Visible": d.Visible = value.ToLower() == "true"; break;
                case "Enabled": d.Enabled = value.ToLower() == "true"; break;
                case "Selectable": d.Selectable = value.ToLower() == "true"; break;
                case "TextAlignment":
                    // The comparison is exact, against the strings "3" and "2". Any other value,
                    // including "1", "0" or empty text, falls back to Left alignment.
                    d.Alignment = value == "3" ? TextAlignment.Right
                        : value == "2" ? TextAlignment.Center
                        : TextAlignment.Left;
                    break;
                case "Tooltip": d.ToolTip = value; break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
        }

        public override ControlDescription CreateDescription()
        {
            return new LabelDescription() { ControlClass = "Label" };
        }
    }
}
