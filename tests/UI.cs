using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CheckList.Tests
{
	/// <summary>Reaches a form's designer fields and answers the modal boxes it opens.</summary>
	static class UI
	{
		public static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		/// <summary>Runs the action; every modal form it opens is answered and its caption kept.</summary>
		public static List<string> Answering(DialogResult answer, Action action)
		{
			List<string> captions = new List<string>();
			HashSet<Form> before = new HashSet<Form>();
			foreach (Form f in Application.OpenForms) before.Add(f);
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in new List<Form>(OpenForms()))
					if (!before.Contains(f) && f.Modal && f.Visible)
					{
						captions.Add(f.Text);
						f.DialogResult = answer;
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return captions;
		}

		public static List<string> Answering(Action action)
		{
			return Answering(DialogResult.OK, action);
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}
	}
}
