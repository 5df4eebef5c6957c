/*
 * Maps text field controls from the project XML onto a TextFieldDescription, converting flags,
 * length, texts and colors. Colors accept either an "&h" hex form or a decimal number. Event names
 * become Has...Event flags, and each focus event accepts two names.
 */
using System;
using System.Globalization;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    internal class TextFieldMapper : ControlMapper
    {
        #region Public Methods

        public override void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            // The shared ControlMapper handling runs first for every property name.
            base.MapProperty(name, value, node, control);

            var textFieldControl = (TextFieldDescription)control;

            switch (name)
            {
                case "Text":
                    textFieldControl.Text = value;
                    break;
                case "Visible":
                    textFieldControl.Visible = value.ToLower() == "true";
                    break;
                case "Enabled":
                    textFieldControl.Enabled = value.ToLower() == "true";
                    break;
                case "MaximumCharactersAllowed":
                    // Convert.ToInt32 is used, so non-numeric text throws FormatException.
                    textFieldControl.MaximumLength = Convert.ToInt32(value);
                    break;
                case "AllowFocusRing":
                    textFieldControl.ShowFocusRing = value.ToLower() == "true";
                    break;
                case "HasBorder":
                    textFieldControl.HasFrame = value.ToLower() == "true";
                    break;
                case "Tooltip":
                    textFieldControl.Tooltip = value;
                    break;
                case "Hint":
                    textFieldControl.Placeholder = value;
                    break;
                case "ReadOnly":
                    // ReadOnly is inverted: "true" makes Editable false, and so does any text
                    // other than a case-insensitive "false".
                    textFieldControl.Editable = value.ToLower() == "false";
                    break;
                case "TextColor":
                    // In the hex form every "&h" is removed and the rest is parsed as hex, so
                    // "&hFF0000" becomes 16711680. Eight digits such as "&hFFFFFFFF" parse as -1,
                    // and the uint cast turns that into 4294967295. Without the prefix, the text
                    // is read as a decimal uint.
                    if (value.StartsWith("&h"))
                    {
                        textFieldControl.TextColor =
                            (uint) int.Parse(value.Replace("&h", ""), NumberStyles.HexNumber);
                    }
                    else
                    {
                        textFieldControl.TextColor = Convert.ToUInt32(value);
                    }
                    break;
                case "BackgroundColor":
                    if (value.StartsWith("&h"))
                    {
                        textFieldControl.BackgroundColor =
                            (uint) int.Parse(value.Replace("&h", ""), NumberStyles.HexNumber);
                    }
                    else
                    {
                        textFieldControl.BackgroundColor = Convert.ToUInt32(value);
                    }
                    // HasBackgroundColor is false only when the color is exactly 0xFFFFFF
                    // (16777215), so "&hFFFFFF" gives false and "&h00FF00" gives true.
                    textFieldControl.HasBackgroundColor = textFieldControl.BackgroundColor != 0xffffff;
                    break;
            }
        }

        public override void MapEvent(string eventName, ControlDescription control)
        {
            var textFieldControl = (TextFieldDescription)control;

            // KeyDown and KeyUp have one name each, and unrecognized event names leave the
            // description unchanged.
            switch (eventName)
            {
                case "TextChange":
                    textFieldControl.HasTextChangeEvent = true;
                    break;
                case "GotFocus":
                case "FocusReceived":
                    textFieldControl.HasGotFocusEvent = true;
                    break;
                case "LostFocus":
                case "FocusLost":
                    textFieldControl.HasLostFocusEvent = true;
                    break;
                case "KeyDown":
                    textFieldControl.HasKeyDownEvent = true;
                    break;
                case "KeyUp":
                    textFieldControl.HasKeyUpEvent = true;
                    break;
            }
        }

        public override ControlDescription CreateDescription()
        {
            // ControlClass is TextField for both the TextField and DesktopTextField XML classes.
            return new TextFieldDescription
            {
                ControlClass = "TextField"
            };
        }
        #endregion
    }
}
