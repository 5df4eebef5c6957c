/*
 * Maps progress bar controls from the project XML onto a ProgressBarDescription, reading the
 * numeric values culture-independently and the flags from text.
 */
using System;
using System.Globalization;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    class ProgressBarMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            base.MapProperty(name, value, node, control);

            var progressBarControl = (ProgressBarDescription)control;

            switch (name)
            {
                case "MaximumValue":
                    // With InvariantCulture, "12.5" parses as 12.5 whatever the machine's locale;
                    // text that is not a number throws FormatException.
                    progressBarControl.MaxValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "Value":
                    progressBarControl.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "Visible":
                    progressBarControl.Visible = value.ToLower() == "true";
                    break;
                case "Indeterminate":
                    // The XML Indeterminate flag is stored in the description's Intermediate
                    // property, using the same case-insensitive "true" rule.
                    progressBarControl.Intermediate = value.ToLower() == "true";
                    break;
                case "Tooltip":
                    progressBarControl.ToolTip = value;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            // ControlClass is ProgressBar for both the ProgressBar and DesktopProgressBar XML
            // classes.
            return new ProgressBarDescription
            {
                ControlClass = "ProgressBar"
            };
        }
        #endregion
    }
}
