// Stand-in of the framework's event arguments, only the members the program calls.
using System;

namespace Einhugur.Arguments
{
	public class ActionEventArgs : EventArgs
	{
		internal ActionEventArgs(bool invokedByUser)
		{
			InvokedByUser = invokedByUser;
		}

		/// <summary>
		/// False when the change was made by code.
		/// </summary>
		public bool InvokedByUser { get; }
	}

	public class MenuEventArgs : EventArgs
	{
	}
}
