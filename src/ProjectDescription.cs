/*
 * Plain data model of a project to be generated: a ProjectDescription holds windows, and each
 * WindowDescription holds an array of ControlDescription subclasses, one per control kind. Fields
 * are public and set from outside. ModelDefault attributes attach a default as text to a field,
 * even for bool, number and enum fields. Canvas, group box and tab control implement
 * IContainerControlDescription and own a get-only Controls list created in their constructor, so
 * nested controls have a list ready from the start.
 */
using System.Collections.Generic;

namespace AppGenerator
{
	public class ProjectDescription
	{
		public WindowDescription DefaultWindow;
		public WindowDescription[] Windows;
	}

	public abstract class ControlDescription
	{
		public string ControlClass;
		public string Name;
		/// <summary>
		/// The attribute only records text and does not change the field's initial value, which
		/// stays false here just as it would without it.
		/// </summary>
		[ModelDefault("False")]
		public bool LockBottom;
		[ModelDefault("False")]
		public bool LockTop;
		[ModelDefault("False")]
		public bool LockRight;
		[ModelDefault("False")]
		public bool LockLeft;
		/// <summary>
		/// Fields without ModelDefault start at the C# default, such as 0, false or null, and carry
		/// no recorded default.
		/// </summary>
		public int TabIndex;
		public double Width;
		public double Height;
		public double Left;
		public double Top;
		[ModelDefault("True")]
		public bool Visible;
		/// <summary>
		/// The parent is held as a string, not as a reference to a container description.
		/// </summary>
		public string InitialParent;
		public int TabPanelIndex;
	}

	public class ButtonDescription : ControlDescription
	{
		public string Caption;
		[ModelDefault("True")]
		public bool Enabled;
		public bool IsDefaultButton;
		public bool IsCancelButton;
		[ModelDefault("")]
		public string ToolTip;
		public bool HasPressedEvent;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
	}

	public class WebBrowserDescription : ControlDescription
	{
		[ModelDefault("True")]
		public bool Enabled;
		[ModelDefault("")]
		public string ToolTip;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
		public bool HasNavigationStartedEvent;
		public bool HasNavigationCompletedEvent;
		public bool HasNavigationErrorEvent;
	}

	public class ScrollBarDescription : ControlDescription
	{
		[ModelDefault("True")]
		public bool Enabled;
		[ModelDefault("")]
		public string ToolTip;
		public int Minimum;
		public int Maximum;
		public int Value;
		public int LineStep;
		public int PageStep;
		[ModelDefault("True")]
		public bool LiveScrolling;
		public bool HasValueChangedEvent;
	}

	public class PopupButtonDescription : ControlDescription
	{

		[ModelDefault("True")]
		public bool Enabled;
		[ModelDefault("")]
		public string ToolTip;
		[ModelDefault("0")]
		public int SelectedIndex;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
		public bool HasSelectionChangedEvent;
		/// <summary>
		/// A new description gets a zero-length Items array rather than null.
		/// </summary>
		public PopupButtonDescription()
		{
			Items = new string[0];
		}

		public string[] Items
		{
			get;
			set;
		}
	}

	public class ProgressBarDescription : ControlDescription
	{

		public double MinValue;
		public double MaxValue;
		public double Value;
		[ModelDefault("True")]
		public bool Intermediate;
		[ModelDefault("")]
		public string ToolTip;

		/// <summary>
		/// Assigning 0 matches the double default, so a new bar's range is 0 to 0 until MaxValue is
		/// set.
		/// </summary>
		public ProgressBarDescription()
		{
			MinValue = 0;
		}
	}

	public class CheckboxDescription : ControlDescription
	{
		public string Caption;
		[ModelDefault("True")]
		public bool Enabled;
		/// <summary>
		/// Enum defaults are written as type-qualified member text rather than as an enum value.
		/// </summary>
		[ModelDefault("CheckBoxState.Unchecked")]
		public Einhugur.Forms.CheckBoxState Value;
		[ModelDefault("")]
		public string ToolTip;
		public bool HasActionEvent;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
	}

	public class RadioGroupDescription : ControlDescription
	{
		[ModelDefault("True")]
		public bool Enabled;
	}

	public class RadioButtonDescription : ControlDescription
	{
		public string Caption;
		[ModelDefault("True")]
		public bool Enabled;
		[ModelDefault("False")]
		public bool Value;
		[ModelDefault("")]
		public string ToolTip;
		public bool HasActionEvent;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
	}

	public class LabelDescription : ControlDescription
	{
		public string Caption;
		[ModelDefault("True")]
		public bool Enabled;
		[ModelDefault("TextAlignment.Left")]
		public Einhugur.Forms.TextAlignment Alignment;
		[ModelDefault("False")]
		public bool Selectable;
		[ModelDefault("")]
		public string ToolTip;
	}

	public class TextFieldDescription : ControlDescription
	{
		[ModelDefault("")]
		public string Text;
		[ModelDefault("True")]
		public bool Enabled;
		[ModelDefault("0")]
		public int MaximumLength;
		[ModelDefault("True")]
		public bool ShowFocusRing;
		[ModelDefault("True")]
		public bool HasFrame;
		[ModelDefault("")]
		public string Tooltip;
		[ModelDefault("")]
		public string Placeholder;
		[ModelDefault("True")]
		public bool Editable;
		/// <summary>
		/// Colours are uint with decimal default text: 0 for the text colour and 16777215, which is
		/// 0xFFFFFF, for the background.
		/// </summary>
		[ModelDefault("0")]
		public uint TextColor;
		[ModelDefault("16777215")]
		public uint BackgroundColor;
		/// <summary>
		/// With this defaulting to False, a BackgroundColor is stored while the flag beside it
		/// stays off.
		/// </summary>
		[ModelDefault("False")]
		public bool HasBackgroundColor;
		public bool HasTextChangeEvent;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
		public bool HasKeyDownEvent;
		public bool HasKeyUpEvent;
	}

	public class CanvasDescription : ControlDescription, IContainerControlDescription
	{
		public bool Enabled;
		/// <summary>
		/// Derived, not stored: true when any of the moved, entered or exited flags is set. For
		/// instance, HasMouseEnteredEvent alone gives true, while HasMouseDownEvent alone gives
		/// false.
		/// </summary>
		public bool MouseTracking
		{
			get { return HasMouseMovedEvent || HasMouseEnteredEvent || HasMouseExitedEvent; }
		}
		public bool ShowFocusRing;
		public bool AcceptsFocus;
		public bool HasPaintEvent;
		public bool HasGotFocusEvent;
		public bool HasLostFocusEvent;
		public bool HasMouseDownEvent;
		public bool HasMouseUpEvent;
		public bool HasMouseEnteredEvent;
		public bool HasMouseExitedEvent;
		public bool HasMouseMovedEvent;
		public bool HasMouseWheelEvent;
		public bool HasKeyDownEvent;
		public bool HasKeyUpEvent;
		public bool HasEnableSpecialMenuEvent;
		public bool HasSpecialMenuActionEvent;

		public CanvasDescription()
		{
			// The list is created once here and the property has no setter, so children are added
			// to this same list.
			Controls = new List<ControlDescription>();
		}

		public List<ControlDescription> Controls { get; }
	}

	public class GroupBoxDescription : ControlDescription, IContainerControlDescription
	{
		public string Caption;

		public GroupBoxDescription()
		{
			Controls = new List<ControlDescription>();
		}

		public List<ControlDescription> Controls { get; }
	}

	public class TabControlDescription : ControlDescription, IContainerControlDescription
	{
		public bool HasTabSelectedEvent;

		public TabControlDescription()
		{
			Tabs = new List<TabDescription>();
			// Tab captions and child controls are kept in two independent lists, both created here
			// and both get-only.
			Controls = new List<ControlDescription>();
		}

		public List<ControlDescription> Controls { get; }

		public List<TabDescription> Tabs { get; }

		public class TabDescription
		{
			public string Caption;
		}
	}

	/// <summary>
	/// Not a ControlDescription, so a window carries its own size, min and max limits and event
	/// flags.
	/// </summary>
	public class WindowDescription
	{
		public string Name;
		public string Title;
		public bool Resizeable;
		public double MaxHeight;
		public double MaxWidth;
		public double MinHeight;
		public double MinWidth;
		public double Width;
		public double Height;
		public double Left;
		public double Top;
		public bool HasCloseButton;
		public bool HasMinimizeButton;
		/// <summary>
		/// An array with no initializer, unlike the containers' lists, so it is null until
		/// assigned.
		/// </summary>
		public ControlDescription[] Controls;
		public bool HasMouseDownEvent;
		public bool HasMouseUpEvent;
		public bool HasMouseEnteredEvent;
		public bool HasMouseExitedEvent;
		public bool HasMouseMovedEvent;
		public bool HasPaintEvent;
		public bool HasOpeningEvent;
		public bool HasClosingEvent;
		public bool HasMouseWheelEvent;
	}
}
