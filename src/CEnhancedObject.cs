using System;
using System.Collections;
using System.Reflection;

namespace Telnorel
{
	/// <summary>
	/// Joins objects to their registered names: library objects' events run the sub
	/// "&lt;name&gt;_&lt;event&gt;" and forms and controls are found by name.
	/// </summary>
	public static class CEnhancedObject
	{
		public static Hashtable htShemotAzamim = new Hashtable();
		internal static b4p program;

		/// <summary>
		/// The one handler of library objects' events: runs "&lt;name&gt;_&lt;event&gt;" for each
		/// event of the sender that is joined to this handler.
		/// </summary>
		public static void MetapelEruim(object sender, EventArgs e)
		{
			string name = htShemotAzamim[sender] as string;
			if (name == null)
				return;
			foreach (EventInfo info in sender.GetType().GetEvents())
			{
				FieldInfo field = sender.GetType().GetField(info.Name, BindingFlags.Instance | BindingFlags.NonPublic);
				Delegate handlers = field == null ? null : field.GetValue(sender) as Delegate;
				if (handlers != null && Array.Exists(handlers.GetInvocationList(), handler => handler.Method.Name == "MetapelEruim"))
					RunSub(program, name, info.Name);
			}
		}

		public static object GetControlStringOrRef(string module, string name)
		{
			return program.htControls["__" + module + "_" + name.ToLower(program.cul)];
		}

		/// <summary>
		/// Runs the sub "&lt;name&gt;_&lt;event&gt;" when the program registered one.
		/// </summary>
		internal static void RunSub(b4p owner, string name, string eventName)
		{
			b4p.del0 sub = owner.htSubs[(name + "_" + eventName).ToLower(owner.cul)] as b4p.del0;
			if (sub != null)
				sub();
		}
	}
}
