// Stand-in of the framework's controls: they keep their properties and raise their events when
// the console commands use them.
using System;
using System.Collections.Generic;
using Einhugur.Arguments;

namespace Einhugur.Forms
{
	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public enum CheckBoxState
	{
		Unchecked,
		Checked,
		Mixed
	}

	public class Control
	{
		internal readonly List<Control> Children = new List<Control>();
		internal Control Parent;

		public Control(float x, float y, float width, float height)
		{
		}

		public bool LockLeft { get; set; }
		public bool LockTop { get; set; }
		public bool LockRight { get; set; }
		public bool LockBottom { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;

		/// <summary>
		/// Visible, and inside visible containers only.
		/// </summary>
		internal bool Shown => Visible && (Parent == null || Parent.Shown);

		public virtual void SetFocus()
		{
		}

		public virtual void Dispose()
		{
		}

		/// <summary>
		/// The kind of the control, the framework class it derives from, and what it shows.
		/// </summary>
		internal virtual string Describe()
		{
			var type = GetType();
			while (type.Assembly != typeof(Control).Assembly)
			{
				type = type.BaseType;
			}
			return type.Name;
		}

		internal static string Quote(string text)
		{
			return " \"" + (text ?? "").Replace("\n", "\\n") + "\"";
		}
	}

	public class Canvas : Control
	{
		public Canvas(float x, float y, float width, float height, Func<IEnumerable<Control>> setupControls) : base(x, y, width, height)
		{
			if (setupControls != null)
			{
				SetupControls(setupControls);
			}
		}

		public bool AcceptsFocus { get; set; }
		public bool ShowFocusRing { get; set; }

		protected void SetupControls(Func<IEnumerable<Control>> setupControls)
		{
			foreach (var control in setupControls())
			{
				control.Parent = this;
				Children.Add(control);
			}
		}
	}

	public class Label : Control
	{
		public Label(float x, float y, float width, float height) : base(x, y, width, height)
		{
		}

		public string Caption { get; set; }
		public TextAlignment Alignment { get; set; }

		internal override string Describe() => base.Describe() + Quote(Caption);
	}

	public class Button : Control
	{
		public Button(float x, float y, float width, float height) : base(x, y, width, height)
		{
		}

		public string Caption { get; set; }
		public bool IsDefaultButton { get; set; }

		public event EventHandler Pressed;

		internal void Press() => Pressed?.Invoke(this, EventArgs.Empty);

		internal override string Describe() => base.Describe() + Quote(Caption);
	}

	public class TextField : Control
	{
		string text = "";

		public TextField(float x, float y, float width, float height) : base(x, y, width, height)
		{
		}

		public bool Editable { get; set; } = true;

		/// <summary>
		/// Setting a different text in code raises TextChanged, not invoked by the user.
		/// </summary>
		public string Text
		{
			get => text;
			set
			{
				if (value != text)
				{
					SetText(value, false);
				}
			}
		}

		public event EventHandler<ActionEventArgs> TextChanged;

		internal void SetText(string value, bool invokedByUser)
		{
			text = value;
			TextChanged?.Invoke(this, new ActionEventArgs(invokedByUser));
		}

		internal override string Describe() => base.Describe() + Quote(Text) + (Editable ? "" : " read-only");
	}

	public class RadioButton : Control
	{
		public RadioButton(float x, float y, float width, float height) : base(x, y, width, height)
		{
		}

		public string Caption { get; set; }
		public bool Value { get; set; }

		public event EventHandler<ActionEventArgs> Action;

		/// <summary>
		/// Selects this button and turns off the other radio buttons beside it.
		/// </summary>
		internal void Choose(IEnumerable<Control> siblings)
		{
			foreach (var control in siblings)
			{
				if (control is RadioButton other)
				{
					other.Value = false;
				}
			}
			Value = true;
			Action?.Invoke(this, new ActionEventArgs(true));
		}

		internal override string Describe() => base.Describe() + Quote(Caption) + (Value ? " selected" : "");
	}

	public class PopupButton : Control
	{
		public PopupButton(float x, float y, float width, float height) : base(x, y, width, height)
		{
		}

		public string[] Items { get; set; } = new string[0];

		internal override string Describe() => base.Describe() + " items:" + string.Join(",", Array.ConvertAll(Items, Quote));
	}
}
