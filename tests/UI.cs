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
			return Handling(f => Answer(f, answer), action);
		}

		/// <summary>A file dialog is accepted with its own button; any other box gets the answer.</summary>
		public static void Answer(Form f, DialogResult answer)
		{
			Button accept = answer == DialogResult.OK ? FindButton(f, "Open", "Save") : null;
			if (accept != null) accept.PerformClick();
			else f.DialogResult = answer;
		}

		static Button FindButton(Control parent, params string[] texts)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && Array.IndexOf(texts, c.Text) >= 0) return (Button)c;
				Button inner = FindButton(c, texts);
				if (inner != null) return inner;
			}
			return null;
		}

		public static List<string> Answering(Action action)
		{
			return Answering(DialogResult.OK, action);
		}

		/// <summary>Runs the action; each form it shows is handed once to handle, and its caption kept.</summary>
		public static List<string> Handling(Action<Form> handle, Action action)
		{
			List<string> captions = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			foreach (Form f in Application.OpenForms) seen.Add(f);
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in new List<Form>(OpenForms()))
					if (f.Visible && seen.Add(f))
					{
						captions.Add(f.Text);
						// Handled from the form's own queue, so a box it opens is answered too.
						Form form = f;
						f.BeginInvoke(new MethodInvoker(() => handle(form)));
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return captions;
		}

		public static void Click(object form, string menuItem)
		{
			Get<MenuItem>(form, menuItem).PerformClick();
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}
	}
}
