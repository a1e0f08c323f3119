/*
 * Starts the program on a wiped gamers.txt and cache in the folder of the b4p assembly and answers
 * its message boxes from a timer. Controls and subs are reached through htControls and htSubs
 * under "__main_" keys. Static helpers write the files that the gamercard server answers from
 * under GAMERCARD_DATA, or send every request to a local proxy that drops the connection. Tests
 * run one at a time, since all share that folder and the default web proxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telnorel.Tests
{
	/// <summary>
	/// Starts the program on its cleaned folder (no gamers.txt, empty cache), answers and records
	/// its message boxes from a timer, and writes what the stand-in server serves.
	/// </summary>
	sealed class Program : IDisposable
	{
		public static readonly string Folder = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
		public static readonly string Cache = Path.Combine(Folder, "cache");
		static readonly string Data = Environment.GetEnvironmentVariable("GAMERCARD_DATA");
		public readonly List<string> Messages = new List<string>();
		public DialogResult Answer = DialogResult.OK;
		public readonly b4p App;
		/// <summary>
		/// A Windows Forms timer ticks only while a message loop runs, such as the loop of a modal
		/// message box, so it polls every 100 ms while a box is up.
		/// </summary>
		readonly Timer closer = new Timer { Interval = 100 };

		public Program(params string[] gamers)
		{
			File.Delete(Path.Combine(Folder, "gamers.txt"));
			if (Directory.Exists(Cache))
				Directory.Delete(Cache, true);
			// With no gamers, gamers.txt is left missing rather than empty.
			if (gamers.Length > 0)
				File.WriteAllLines(Path.Combine(Folder, "gamers.txt"), gamers);
			closer.Tick += delegate { CloseMessageBoxes(); };
			// The timer starts before b4p is built, so boxes shown during startup are answered
			// too.
			closer.Start();
			App = new b4p();
		}

		void CloseMessageBoxes()
		{
			// The open forms are copied first, since boxes close as they are answered. The box's
			// text is read from a private field found by name through reflection, and setting
			// DialogResult closes the modal box.
			foreach (Form form in new ArrayList(Application.OpenForms))
				if (form.GetType().Name == "MessageBoxForm" && form.Visible)
				{
					Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
					form.DialogResult = Answer;
				}
		}

		public T Get<T>(string name)
		{
			// Names are lowercased here, as the program's registered keys are, so callers may use
			// the designer's casing.
			return (T)App.htControls["__main_" + name.ToLowerInvariant()];
		}

		public string Text(string name)
		{
			return Get<Control>(name).Text;
		}

		public void Click(string name)
		{
			Get<Button>(name).PerformClick();
		}

		public void Menu(string name)
		{
			Get<MenuItem>(name).PerformClick();
		}

		public string Sub(string name, params string[] values)
		{
			// Unlike Get, the name is not lowercased; values go to the sub as its string
			// arguments.
			return (string)((Delegate)App.htSubs["__main_" + name]).DynamicInvoke(values);
		}

		/// <summary>
		/// Serves the feed of tag: its gamer line (updated at updated) and its games.
		/// </summary>
		public static void Feed(string tag, DateTime updated, params string[] games)
		{
			// Fields, split on "|": tag, tile picture URL, 4, score 12345, zone Pro, update time
			// and status.
			string gamer = tag + "|http://gamercard.example/tiles/" + tag + ".png|4|12345|Pro|" + updated.ToString("yyyy-MM-dd HH:mm:ss") + "|Online";
			Serve("gamercard.example/basicfeed.php?g=" + tag, gamer + "\n" + string.Join("\n", games));
		}

		public static void Serve(string path, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Data, path)));
			File.WriteAllText(Path.Combine(Data, path), text);
		}

		public static void ServePicture(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Data, path)));
			using (Bitmap picture = new Bitmap(4, 4))
				picture.Save(Path.Combine(Data, path), ImageFormat.Png);
		}

		/// <summary>
		/// Runs action with every request sent to a proxy on this machine that answers 200, sends
		/// part of the body and resets the connection, as a connection that drops mid-transfer.
		/// </summary>
		public static void DropMidTransfer(Action action)
		{
			// Port 0 makes the system pick a free port, read back for the proxy address.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			new System.Threading.Thread(delegate ()
			{
				try
				{
					while (true)
						using (Socket client = listener.AcceptSocket())
						{
							client.Receive(new byte[8192]);
							// Announces 100000 bytes but sends 5000, so the reader is cut off
							// mid-body.
							client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\n" + new string('x', 5000)));
							// Lingering with a zero timeout makes the close reset the connection
							// instead of ending it normally.
							client.LingerState = new LingerOption(true, 0);
						}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
			// The old proxy is restored and the listener stopped even when action throws; stopping
			// makes AcceptSocket throw, which ends the thread.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			try { action(); }
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
				listener.Stop();
			}
		}

		public void Dispose()
		{
			closer.Dispose();
			// With htSubs empty, RunSub finds no sub, so events raised during disposal run no
			// program code.
			App.htSubs.Clear();
			// Only items without a parent are disposed, because disposing a control also disposes
			// its children.
			foreach (object item in new ArrayList(App.htControls.Values))
				if (item is IDisposable && !(item is Control && ((Control)item).Parent != null))
					((IDisposable)item).Dispose();
		}
	}
}
