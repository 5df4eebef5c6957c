/*
 * Maps a GroupBox's Visible and Caption onto a GroupBoxDescription. Its MapEvent is empty, so no
 * group-box events are recorded.
 */
using System;
using System.Xml;


namespace AppGenerator.XmlMappers
{
    class GroupBoxMapper : ControlMapper
    {

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);
            var d = (GroupBoxDescription)control;
            switch (name)
            {
                case "Visible": d.Visible = value.ToLower() == "true"; break;
                case "Caption": d.Caption = value; break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
        }

        public override ControlDescription CreateDescription()
        {
            return new GroupBoxDescription() { ControlClass = "GroupBox" };
        }
    }
}
