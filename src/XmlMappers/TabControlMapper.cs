/*
 * Maps tab panel controls from the project XML onto a TabControlDescription. It builds one
 * TabDescription per caption from the TabDefinition property, and the Change event sets
 * HasTabSelectedEvent.
 */
using System;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    internal class TabControlMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);

            var tabControl = (TabControlDescription)control;

            switch (name)
            {
                case "Visible":
                    tabControl.Visible = value.ToLower() == "true";
                    break;
                case "TabDefinition":
                    // The captions come from a Hex child element rather than from value; without
                    // that element, no tabs are added.
                    var hexNode = node.SelectSingleNode("Hex");
                    if (hexNode != null)
                    {
                        var list = FromHexString(hexNode.InnerText);
                        // Captions are separated by carriage returns, so two separators give three
                        // tabs, and an empty string still gives one tab with an empty caption. A
                        // repeated TabDefinition appends more tabs after the existing ones.
                        var captions = list.Split("\r");
                        foreach (var caption in captions)
                        {
                            tabControl.Tabs.Add(new TabControlDescription.TabDescription {Caption = caption});
                        }
                    }

                    break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var tabControl = (TabControlDescription)control;

            switch (eventName)
            {
                case "Change":
                    tabControl.HasTabSelectedEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            return new TabControlDescription
            {
                ControlClass = "TabControl"
            };
        }
        #endregion
    }
}
