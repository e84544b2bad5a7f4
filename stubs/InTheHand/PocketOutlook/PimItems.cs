// Stand-ins for InTheHand.WindowsMobile.PocketOutlook's items and their collections, kept in the
// Pocket Outlook stand-in (InTheHand.Device.PimDatabase).
using System;
using System.Text;
using InTheHand.Device;
using InTheHand.PimStore;

namespace InTheHand.WindowsMobile.PocketOutlook
{
	/// <summary>Identifies an item: a Pocket Outlook oid, or a messaging entry id.</summary>
	public class ItemId
	{
		internal int oid;
		internal byte[] entryId;

		public ItemId(int oid)
		{
			this.oid = oid;
		}

		public ItemId(byte[] entryId)
		{
			this.entryId = entryId;
		}

		public override bool Equals(object obj)
		{
			ItemId other = obj as ItemId;
			if (other == null) return false;
			if (entryId == null || other.entryId == null) return entryId == other.entryId && oid == other.oid;
			return Convert.ToBase64String(entryId) == Convert.ToBase64String(other.entryId);
		}

		public override int GetHashCode()
		{
			return entryId == null ? oid : Convert.ToBase64String(entryId).GetHashCode();
		}

		public override string ToString()
		{
			return entryId == null ? oid.ToString() : BitConverter.ToString(entryId);
		}
	}

	public abstract class PimItem
	{
		internal PimRecord record;

		internal PimItem(PimRecord record)
		{
			this.record = record;
		}

		public ItemId ItemId
		{
			get { return new ItemId(record.oid); }
		}

		public static PimItem FromItemId(ItemId id)
		{
			PimRecord r = PimDatabase.Find(id.oid);
			if (r == null) return null;
			switch (r.type)
			{
				case ItemType.Appointment: return new Appointment(r);
				case ItemType.Contact: return new Contact(r);
				default: return new Task(r);
			}
		}

		internal virtual void ClearRecurrencePattern()
		{
			record.pattern = null;
		}

		/// <summary>Saves the item in the store: added the first time, changed after.</summary>
		public virtual void Update()
		{
			record.Save();
		}

		public void Delete()
		{
			PimDatabase.Delete(record);
		}

		public string Subject
		{
			get { return (string)record.Get("Subject", ""); }
			set { record.Set("Subject", value); }
		}

		public string Body
		{
			get { return (string)record.Get("Body", ""); }
			set { record.Set("Body", value); }
		}

		public string Categories
		{
			get { return (string)record.Get("Categories", ""); }
			set { record.Set("Categories", value); }
		}

		internal static PimRecord Open(ItemId id, ItemType type)
		{
			PimRecord r = PimDatabase.Find(id.oid);
			if (r == null || r.type != type) throw new ArgumentException("No such item.", "id");
			return r;
		}
	}

	public class Appointment : PimItem
	{
		internal IAppointment appointment;

		public Appointment() : this(new PimRecord(ItemType.Appointment)) { }

		public Appointment(ItemId id) : this(Open(id, ItemType.Appointment)) { }

		internal Appointment(PimRecord record) : base(record)
		{
			appointment = new IAppointment();
			appointment.target = record;
		}

		internal Appointment(IAppointment appointment) : base((PimRecord)appointment.target)
		{
			this.appointment = appointment;
		}

		public DateTime Start
		{
			get { DateTime d; appointment.get_Start(out d); return d; }
			set { appointment.put_Start(value); }
		}

		public AppointmentRecurrence RecurrencePattern
		{
			get
			{
				IRecurrencePattern pattern;
				appointment.GetRecurrencePattern(out pattern);
				return new AppointmentRecurrence(this, pattern);
			}
		}

		internal override void ClearRecurrencePattern()
		{
			appointment.ClearRecurrencePattern();
		}

		public override void Update()
		{
			appointment.Save();
		}
	}

	/// <summary>
	/// There is no parameterless constructor here, unlike the library's Contact, so no new contact
	/// can be made.
	/// </summary>
	public class Contact : PimItem
	{
		public Contact(ItemId id) : this(Open(id, ItemType.Contact)) { }

		internal Contact(PimRecord record) : base(record) { }
	}

	public class Task : PimItem
	{
		public Task() : this(new PimRecord(ItemType.Task)) { }

		public Task(ItemId id) : this(Open(id, ItemType.Task)) { }

		internal Task(PimRecord record) : base(record) { }

		public bool Complete
		{
			get { return (bool)record.Get("Complete", false); }
			set { record.Set("Complete", value); }
		}

		/// <summary>The body as stored by the device's notes: its text as bytes.</summary>
		public byte[] BodyInk
		{
			get { return Encoding.Unicode.GetBytes(Body); }
			set { Body = Encoding.Unicode.GetString(value); }
		}
	}

	/// <summary>The items of one type in the store, in the order they were added.</summary>
	public class PimItemCollection
	{
		internal ItemType type;

		internal PimItemCollection(ItemType type)
		{
			this.type = type;
		}

		public int Count
		{
			get { return PimDatabase.Items(type).Count; }
		}

		internal PimRecord Record(int index)
		{
			return (PimRecord)PimDatabase.Items(type)[index];
		}
	}

	public class TaskCollection : PimItemCollection
	{
		internal TaskCollection() : base(ItemType.Task) { }

		public Task AddNew()
		{
			return new Task();
		}

		public Task this[int index]
		{
			get { return new Task(Record(index)); }
		}
	}

	public class AppointmentCollection : PimItemCollection
	{
		internal AppointmentCollection() : base(ItemType.Appointment) { }

		public Appointment AddNew()
		{
			return new Appointment();
		}
	}

	public class TaskFolder
	{
		private TaskCollection items = new TaskCollection();

		public TaskCollection Items
		{
			get { return items; }
		}
	}

	public class AppointmentFolder
	{
		private AppointmentCollection items = new AppointmentCollection();

		public AppointmentCollection Items
		{
			get { return items; }
		}
	}

	/// <summary>The changed occurrences of a recurring appointment.</summary>
	public class RecurrenceExceptionCollection
	{
		private Appointment parent;
		private IExceptions exceptions;

		internal RecurrenceExceptionCollection(Appointment parent, IExceptions exceptions)
		{
			this.parent = parent;
			this.exceptions = exceptions;
		}

		public int Count
		{
			get { int c; exceptions.get_Count(out c); return c; }
		}

		public Appointment this[int index]
		{
			get { IAppointment a; exceptions.Item(index, out a); return new Appointment(a); }
		}
	}
}
