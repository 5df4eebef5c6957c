/*
 * Maps popup-menu controls from the project XML onto a PopupButtonDescription. WindowMapper finds
 * this mapper by XML class name and calls CreateDescription once per control. It then calls
 * MapProperty for each PropertyVal child and MapEvent for each hooked event name, all on that same
 * description.
 */
using System;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    internal class PopupButtonMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            // The shared ControlMapper handling runs first for every property name, and the switch
            // below then adds the popup-specific cases.
            base.MapProperty(name, value, node, control);

            // The cast throws InvalidCastException unless control was created by this mapper's
            // CreateDescription.
            var popupButtonControl = (PopupButtonDescription)control;

            switch (name)
            {
                case "Visible":
                    // Any casing of "true" gives true, and every other text, including "1" or
                    // "yes", gives false.
                    popupButtonControl.Visible = value.ToLower() == "true";
                    break;
                case "Enabled":
                    popupButtonControl.Enabled = value.ToLower() == "true";
                    break;
                case "Tooltip":
                    popupButtonControl.ToolTip = value;
                    break;
                case "SelectedRowIndex":
                    // Convert.ToInt32 throws FormatException on non-numeric text, and the
                    // exception propagates out of MapWindow.
                    popupButtonControl.SelectedIndex = Convert.ToInt32(value);
                    break;
                case "InitialValue":
                    // The item list is not in value but in a Hex child element of the PropertyVal
                    // node; without that element, Items keeps whatever it had.
                    var hexNode = node.SelectSingleNode("Hex");
                    if (hexNode != null)
                    {
                        var list = FromHexString(hexNode.InnerText);
                        // Each line-feed-separated segment becomes one item, so two line feeds
                        // give three items, and an empty string still gives one empty item.
                        popupButtonControl.Items = list.Split("\n");
                    }
                    break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var popupButtonControl = (PopupButtonDescription)control;

            // Either of two names sets each flag here, and unrecognized names leave the
            // description unchanged.
            switch (eventName)
            {
                case "GotFocus":
                case "FocusReceived":
                    popupButtonControl.HasGotFocusEvent = true;
                    break;
                case "LostFocus":
                case "FocusLost":
                    popupButtonControl.HasLostFocusEvent = true;
                    break;
                case "Change":
                case "SelectionChanged":
                    popupButtonControl.HasSelectionChangedEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            // ControlClass is PopupButton even though the XML classes routed here are PopupMenu
            // and DesktopPopupMenu.
            return new PopupButtonDescription
            {
                ControlClass = "PopupButton"
            };
        }
        #endregion
    }
}
