/*
 * Maps radio button controls from the project XML onto a RadioButtonDescription. Property text
 * becomes the caption, the flags and the tooltip, and hooked event names become Has...Event flags.
 */
using System;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    internal class RadioButtonMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            // The shared ControlMapper property handling runs before the radio-button cases, for
            // every property name.
            base.MapProperty(name, value, node, control);

            var radioButtonControl = (RadioButtonDescription)control;

            switch (name)
            {
                case "Caption":
                    radioButtonControl.Caption = value;
                    break;
                case "Visible":
                    radioButtonControl.Visible = value.ToLower() == "true";
                    break;
                case "Enabled":
                    radioButtonControl.Enabled = value.ToLower() == "true";
                    break;
                case "Value":
                    // Value holds the checked state and follows the same rule as the other flags:
                    // only a case-insensitive "true" sets it.
                    radioButtonControl.Value = value.ToLower() == "true";
                    break;
                case "Tooltip":
                    radioButtonControl.ToolTip = value;
                    break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var radioButtonControl = (RadioButtonDescription)control;

            // Action has a single name, while each focus event accepts either of two names;
            // unrecognized names are ignored.
            switch (eventName)
            {
                case "Action":
                    radioButtonControl.HasActionEvent = true;
                    break;
                case "GotFocus":
                case "FocusReceived":
                    radioButtonControl.HasGotFocusEvent = true;
                    break;
                case "LostFocus":
                case "FocusLost":
                    radioButtonControl.HasLostFocusEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            // The casts in MapProperty and MapEvent depend on this returning a
            // RadioButtonDescription.
            return new RadioButtonDescription
            {
                ControlClass = "RadioButton"
            };
        }
        #endregion
    }
}
