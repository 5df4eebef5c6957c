/*
 * Checks the update checker against a local HTTP server that answers a single request with a
 * chosen status and body. Check starts the server, runs the checker, and turns its callback into a
 * tuple. If no callback arrives in time, Check returns null. The facts compare that tuple for
 * newer, equal, bad-status and malformed replies.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace AppGenerator.Tests
{
	public class UpdateCheckerTests
	{
		/// <summary>
		/// Checks appVersion against a server of the test's own on 127.0.0.1 that answers once with
		/// the given status and body. Null when no result came within the wait.
		/// </summary>
		static (bool success, string version, string url)? Check(string appVersion, int status, string body, int waitMilliseconds = 10000)
		{
			// Binding to port 0 makes the system pick a free port; the listener is stopped right
			// away so that HttpListener can take the same port.
			var port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			var address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
			port.Stop();
			using var server = new HttpListener();
			server.Prefixes.Add(address);
			server.Start();
			// Serves exactly one request: it sets the status, writes the body as UTF-8, then
			// closes the response so the checker sees the end of the reply.
			var served = server.GetContextAsync().ContinueWith(t =>
			{
				var bytes = Encoding.UTF8.GetBytes(body);
				t.Result.Response.StatusCode = status;
				t.Result.Response.OutputStream.Write(bytes, 0, bytes.Length);
				t.Result.Response.Close();
			});

			var result = new TaskCompletionSource<(bool, string, string)>();
			new UpdateChecker(address + "VersionCheck/ProjectGenerator.json", appVersion, (success, version, url) => result.SetResult((success, version, url))).CheckForUpdate();
			// Fails the test if the checker never made its request, before the callback result is
			// read.
			Assert.True(served.Wait(10000));
			return result.Task.Wait(waitMilliseconds) ? result.Task.Result : null;
		}

		[Fact]
		public void NewerVersionOnTheServerIsReported()
		{
			Assert.Equal((true, "99.0", "https://updates.example/download"), Check("1.0.0.0", 200, "{\"version\": \"99.0\", \"url\": \"https://updates.example/download\"}"));
		}

		[Fact]
		public void OnlyANewerVersionIsReportedAndFailuresReportFalse()
		{
			// An equal version gives no callback at all, so the short one-second wait is expected
			// to end with null.
			Assert.Null(Check("1.0.0.0", 200, "{\"version\": \"1.0.0.0\", \"url\": \"u\"}", 1000));
			Assert.Equal((true, "1.0.1", "u"), Check("1.0", 200, "{\"version\": \"1.0.1\", \"url\": \"u\"}"));
			// A non-200 status, a truncated body, a non-numeric version and a missing version each
			// report false with null version and url.
			Assert.Equal((false, null, null), Check("1.0", 404, "{\"version\": \"2.0\", \"url\": \"u\"}"));
			Assert.Equal((false, null, null), Check("1.0", 200, "{\"version\": "));
			Assert.Equal((false, null, null), Check("1.0", 200, "{\"version\": \"2.x\", \"url\": \"u\"}"));
			Assert.Equal((false, null, null), Check("1.0", 200, "{\"url\": \"u\"}"));
		}
	}
}
