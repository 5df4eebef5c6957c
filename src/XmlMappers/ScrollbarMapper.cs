/*
 * Maps scrollbar controls from the project XML onto a ScrollBarDescription. Range, value and step
 * properties are converted to integers and the flags are read from text; only the ValueChanged
 * event is recognized.
 */
using System;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    class ScrollbarMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);

            var scrollbarControl = (ScrollBarDescription)control;

            switch (name)
            {
                case "Visible":
                    scrollbarControl.Visible = value.ToLower() == "true";
                    break;
                case "Enabled":
                    scrollbarControl.Enabled = value.ToLower() == "true";
                    break;
                case "Tooltip":
                    scrollbarControl.ToolTip = value;
                    break;
                case "MinimumValue":
                    // Integers are parsed with the current culture and must be whole numbers: "10"
                    // gives 10, while "10.5" or empty text throws FormatException.
                    scrollbarControl.Minimum = Convert.ToInt32(value);
                    break;
                case "MaximumValue":
                    scrollbarControl.Maximum = Convert.ToInt32(value);
                    break;
                case "Value":
                    // Value is stored as given and is not checked against Minimum or Maximum,
                    // which may arrive before or after it.
                    scrollbarControl.Value = Convert.ToInt32(value);
                    break;
                case "LineStep":
                    scrollbarControl.LineStep = Convert.ToInt32(value);
                    break;
                case "PageStep":
                    scrollbarControl.PageStep = Convert.ToInt32(value);
                    break;
                case "AllowLiveScrolling":
                    // The XML name AllowLiveScrolling maps to the description's LiveScrolling
                    // property.
                    scrollbarControl.LiveScrolling = value.ToLower() == "true";
                    break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var scrollbarControl = (ScrollBarDescription)control;

            switch (eventName)
            {
                case "ValueChanged":
                    scrollbarControl.HasValueChangedEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            // ControlClass is Scrollbar for both the Scrollbar and DesktopScrollbar XML classes.
            return new ScrollBarDescription
            {
                ControlClass = "Scrollbar"
            };
        }
        #endregion
    }
}
