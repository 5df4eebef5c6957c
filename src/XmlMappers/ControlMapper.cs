/*
 * Base mapper that every control mapper extends. MapProperty fills the layout and identity fields
 * every control has, and subclasses call it before handling their own names. MapEvent records
 * nothing here, and CreateDescription returns null. Subclasses override both so that each control
 * type yields its own description subclass.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;


namespace AppGenerator.XmlMappers
{
    class ControlMapper
    {
        public virtual void MapProperty(string name, string value, XmlNode node, ControlDescription control)
        {
            switch (name)
            {
                case "Name": control.Name = value; break;
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, whereas
                // TabPanelIndex below maps empty text to 0.
                case "TabIndex": control.TabIndex = Convert.ToInt32(value); break;
                case "LockRight": control.LockRight = value.ToLower() == "true"; break;
                case "LockLeft": control.LockLeft = value.ToLower() == "true"; break;
                case "LockTop": control.LockTop = value.ToLower() == "true"; break;
                case "LockBottom": control.LockBottom = value.ToLower() == "true"; break;
                // Sizes are parsed with the invariant culture, so "12.5" reads as 12.5 under any
                // system locale, and a comma decimal is not accepted.
                case "Width": control.Width = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                case "Height": control.Height = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                case "Left": control.Left = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                case "Top": control.Top = Convert.ToDouble(value, CultureInfo.InvariantCulture); break;
                case "InitialParent": control.InitialParent = value;break;
                case "TabPanelIndex" :control.TabPanelIndex = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value); break;
            }
        }

        public virtual void MapEvent(string eventName, ControlDescription control)
        {
        }

        public virtual ControlDescription CreateDescription()
        {
            return null;
        }

        /// <summary>
        /// Turns pairs of hex digits into bytes and decodes them as UTF-8. For example, "4142"
        /// gives bytes 0x41 0x42, which decode to "AB". With an odd length, the last digit is
        /// dropped, and a non-hex pair throws FormatException.
        /// </summary>
        protected static string FromHexString(string hexString)
        {
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return Encoding.UTF8.GetString(bytes);
        }
    }
}
