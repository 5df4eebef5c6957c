/*
 * Turns one window block of the project XML into a WindowDescription with its controls. MapWindow
 * reads the window's name, properties and events from its direct children. It pairs each
 * descendant Control with the ControlBehavior at the same position and maps each pair through the
 * ControlMapper registered for its class. Controls naming an InitialParent are converted to that
 * container's coordinates and added to it, and the window keeps all mapped controls ordered by
 * TabIndex.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace AppGenerator.XmlMappers
{
    internal class WindowMapper
    {
        #region Private Data Members

        /// <summary>
        /// Keys are XML ControlClass names, compared case-sensitively, and each Desktop-prefixed
        /// name routes to the same mapper type as its plain name. The mappers are static, so one
        /// instance serves every control of its class across all windows; MapControl skips any
        /// class not listed here.
        /// </summary>
        private static readonly Dictionary<string, ControlMapper> ControlMappers = new Dictionary<string, ControlMapper>
        {
            { "PushButton", new ButtonMapper() },
            { "TextField", new TextFieldMapper() },
            { "Canvas", new CanvasMapper() },
            { "CheckBox", new CheckboxMapper() },
            { "RadioButton", new RadioButtonMapper() },
            { "Label", new LabelMapper() },
            { "GroupBox", new GroupBoxMapper() },
            { "TabPanel", new TabControlMapper() },
            { "ProgressBar", new ProgressBarMapper() },
            { "PopupMenu", new PopupButtonMapper() },
            { "HTMLViewer", new WebBrowserMapper() },
            { "Scrollbar", new ScrollbarMapper() },
            { "DesktopButton", new ButtonMapper() },
            { "DesktopTextField", new TextFieldMapper() },
            { "DesktopCanvas", new CanvasMapper() },
            { "DesktopCheckBox", new CheckboxMapper() },
            { "DesktopRadioButton", new RadioButtonMapper() },
            { "DesktopLabel", new LabelMapper() },
            { "DesktopGroupBox", new GroupBoxMapper() },
            { "DesktopTabPanel", new TabControlMapper() },
            { "DesktopProgressBar", new ProgressBarMapper() },
            { "DesktopPopupMenu", new PopupButtonMapper() },
            { "DesktopHTMLViewer", new WebBrowserMapper() },
            { "DesktopScrollbar", new ScrollbarMapper() }
        };
        #endregion

        #region Private Methods
        /// <summary>
        /// True once a control has been added to its container, from which point its position is
        /// relative to that container.
        /// </summary>
        private bool IsPlaced(ControlDescription control, List<ControlDescription> controls)
        {
            // Finds the first control whose Name equals InitialParent. Comparing with true turns a
            // missing parent, a non-container parent or a null result into false.
            return (controls.FirstOrDefault(x => x.Name == control.InitialParent) as IContainerControlDescription)?.Controls.Contains(control) == true;
        }

        /// <summary>
        /// Walks up the container chain above a control that has already been placed in its direct
        /// parent, converting its position to be relative to that parent. Each further container's
        /// origin and inset are subtracted in turn, as long as the container below it has already
        /// been placed, since only then is that container's position relative to the next one.
        /// </summary>
        private void AdjustControl(ControlDescription control, ControlDescription current, List<ControlDescription> controls)
        {
            // This looks up the parent of current, not of control, so each recursive call climbs
            // one level while still adjusting the same control.
            var parent = controls.FirstOrDefault(x => x.Name == current.InitialParent);
            if (parent != null && parent is IContainerControlDescription)
            {
                control.Top -= parent.Top;
                control.Left -= parent.Left;

                DoSpecialContainerAdjustments(control, parent);

                // Recursion stops at the first container not yet placed, because its coordinates
                // are still as read from the XML, and subtracting them completes the conversion.
                if (IsPlaced(parent, controls))
                {
                    AdjustControl(control, parent, controls);
                }
            }
        }

        private void DoSpecialContainerAdjustments(ControlDescription control, ControlDescription parent)
        {
            // Group boxes and tab panels have fixed offsets subtracted in addition to their
            // origin, and any other container adds none.
            if (parent is GroupBoxDescription)
            {
                control.Top -= 14;
                control.Left -= 9;
            }
            else if (parent is TabControlDescription)
            {
                control.Top -= 34;
                control.Left -= 8;
            }
        }

        private void AddControlToContainer(ControlDescription control, List<ControlDescription> controls)
        {
            // A control whose InitialParent names no control, or names a control that is not a
            // container, keeps its coordinates and stays unattached.
            var parent = controls.FirstOrDefault(x => x.Name == control.InitialParent);
            if (parent != null && parent is IContainerControlDescription)
            {
                var target = parent as IContainerControlDescription;
                control.Top -= parent.Top;
                control.Left -= parent.Left;

                DoSpecialContainerAdjustments(control, parent);

                target.Controls.Add(control);

                // Example: group box G at Left 100, Top 50 holds tab panel P at 120, 80, which
                // holds C at 150, 130. If P is handled first it becomes 11, 16 inside G. C then
                // becomes 150-11-8 = 131 and 130-16-34 = 80, and AdjustControl takes off G's 100+9
                // and 50+14, giving 22, 16. That is the same result as placing C before P.
                if (IsPlaced(parent, controls))
                {
                    AdjustControl(control, parent, controls);
                }

            }
        }
        #endregion

        #region Public Methods
        public WindowDescription MapWindow(XmlNode windowNode)
        {
            var controlList = new List<ControlDescription>();

            // The window position is fixed at 100, 100, and none of the properties read below set
            // Left or Top.
            var window = new WindowDescription
            {
                Left = 100,
                Top = 100
            };

            var behaviorXmlNodes = windowNode.SelectNodes("descendant::ControlBehavior");
            // Both queries search all descendants, so controls inside containers are found too.
            // The i-th Control is paired with the i-th ControlBehavior, so the two lists must be
            // in matching document order.
            var controlXmlNodes = windowNode.SelectNodes("descendant::Control");

            for (int i = 0; i < windowNode.ChildNodes.Count; i++)
            {
                var child = windowNode.ChildNodes[i];

                switch (child.Name)
                {
                    case "ObjName":
                        window.Name = child.InnerText;
                        break;
                    case "PropertyVal":
                        MapProperty(child.Attributes?["Name"].Value, child.InnerText, child, window);
                        break;
                    case "HookInstance":
                        MapEvent(child, window);
                        break;
                }
            }

            //Do controls now
            if (controlXmlNodes != null && behaviorXmlNodes != null)
            {
                for (int i = 0; i < controlXmlNodes.Count; i++)
                {
                    var control = MapControl(controlXmlNodes[i], behaviorXmlNodes[i]);
                    if (control != null)
                    {
                        controlList.Add(control);
                    }
                }
            }

            foreach (var control in controlList)
            {
                // Only controls with a non-null InitialParent are attached; the others stay at top
                // level.
                if (control.InitialParent != null)
                {
                    AddControlToContainer(control, controlList);
                }
            }

            // Nested controls stay in this flat array as well as in their container's Controls.
            // OrderBy is stable, so controls with equal TabIndex keep document order.
            window.Controls = controlList.OrderBy(x => x.TabIndex).ToArray();

            return window;
        }

        private void MapEvent(XmlNode hookNode, WindowDescription window)
        {
            var eventName = hookNode.SelectSingleNode("ItemName")?.InnerText;

            // Open and Opening set the same flag, as do Close and Closing; a missing ItemName
            // gives null, which matches no case.
            switch (eventName)
            {
                case "Paint":
                    window.HasPaintEvent = true;
                    break;
                case "MouseDown":
                    window.HasMouseDownEvent = true;
                    break;
                case "MouseUp":
                    window.HasMouseUpEvent = true;
                    break;
                case "MouseMove":
                    window.HasMouseMovedEvent = true;
                    break;
                case "MouseEnter":
                    window.HasMouseEnteredEvent = true;
                    break;
                case "MouseExit":
                    window.HasMouseExitedEvent = true;
                    break;
                case "Open":
                case "Opening":
                    window.HasOpeningEvent = true;
                    break;
                case "Close":
                case "Closing":
                    window.HasClosingEvent = true;
                    break;
                case "MouseWheel":
                    window.HasMouseWheelEvent = true;
                    break;
            }
        }

        private void MapProperty(string name, string value, XmlNode node, WindowDescription window)
        {
            switch (name)
            {
                case "Resizeable":
                    window.Resizeable = value.ToLower() == "true";
                    break;
                case "Title":
                    window.Title = value;
                    break;
                case "MaximumHeight":
                    // With InvariantCulture a dot is always the decimal separator, and text that
                    // is not a number throws FormatException.
                    window.MaxHeight = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "MaximumWidth":
                    window.MaxWidth = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "MinimumHeight":
                    window.MinHeight = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "MinimumWidth":
                    window.MinWidth = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "Height":
                    window.Height = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "Width":
                    window.Width = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
                case "HasCloseButton":
                    // Convert.ToBoolean accepts only "True" or "False" in any case, ignoring
                    // surrounding whitespace, and throws FormatException on other text such as
                    // "1". This differs from the ToLower comparison used for Resizeable.
                    window.HasCloseButton = Convert.ToBoolean(value);
                    break;
                case "HasMinimizeButton":
                    window.HasMinimizeButton = Convert.ToBoolean(value);
                    break;
            }
        }

        private ControlDescription MapControl(XmlNode controlNode, XmlNode controlBehaviorNode)
        {
            ControlDescription control = null;
            // Without a ControlClass child this returns null, and MapWindow then drops the
            // control.
            var controlClassNode = controlNode.SelectSingleNode("ControlClass");

            if (controlClassNode != null)
            {
                var controlClassName = controlClassNode.InnerText;

                ControlMapper mapper;

                // An unregistered class returns null at once, before any properties or events are
                // read.
                if(ControlMappers.ContainsKey(controlClassName))
                {
                    mapper = ControlMappers[controlClassName];
                }
                else
                {
                    return null;
                }

                control = mapper.CreateDescription();

                // Properties are applied in document order, so for plain assignments a later
                // repeat of a name wins; ControlClass and other child names are skipped.
                for (int i = 0; i < controlNode.ChildNodes.Count; i++)
                {
                    var child = controlNode.ChildNodes[i];
                    switch (child.Name)
                    {
                        case "ControlClass":
                            break;
                        case "PropertyVal":
                            mapper.MapProperty(child.Attributes?["Name"].Value, child.InnerText, child, control);
                            break;
                    }
                }
                
                // Events come from the paired ControlBehavior node, not from the Control node
                // itself.
                var hookInstances = controlBehaviorNode.SelectNodes("descendant::HookInstance");

                if(hookInstances == null)
                {
                    return control;
                }

                for (int i = 0; i < hookInstances.Count; i++)
                {
                    var eventName = hookInstances.Item(i)?.SelectSingleNode("ItemName")?.InnerText;

                    // Hook entries without an ItemName are skipped, and the other names go to the
                    // class mapper's MapEvent, which decides what they set.
                    if(eventName != null)
                    {
                        mapper.MapEvent(eventName, control);
                    }
                }
            }

            return control;
        }
        #endregion
    }
}
