// Stand-in of Xamarin.Essentials' MainThread: the stand-in's command loop is the main thread.
using System;
using System.Threading.Tasks;
using Einhugur.Forms;

namespace Xamarin.Essentials
{
	public static class MainThread
	{
		/// <summary>
		/// Hands the action to the command loop, which runs it when idle. With no loop running, the
		/// action runs at once.
		/// </summary>
		public static Task InvokeOnMainThreadAsync(Action action)
		{
			if (!Host.LoopRunning)
			{
				action();
				return Task.CompletedTask;
			}
			var done = new TaskCompletionSource();
			Host.Post(() =>
			{
				try
				{
					action();
					done.SetResult();
				}
				catch (Exception e)
				{
					done.SetException(e);
				}
			});
			return done.Task;
		}
	}
}
