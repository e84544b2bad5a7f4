// Stand-ins for InTheHand.MAPI: the messaging interfaces the library calls, implemented by the
// messaging stand-in (InTheHand.Device.MessagingStore).
using System;

namespace InTheHand.MAPI
{
	public interface IMAPIProp
	{
		object GetProp(uint tag);
	}

	public interface IMAPIFolder : IMAPIProp
	{
		void GetContentsTable(uint flags, out IntPtr table);
	}

	public interface IMAPITable
	{
		void GetRowCount(uint flags, out uint count);
	}

	public static class PropertyTags
	{
		public const uint PR_ENTRYID = 0x0FFF0102u;
		public const uint PR_DISPLAY_NAME = 0x3001001Fu;
		public const uint PR_BODY = 0x1000001Fu;
		public const uint PR_SENDER_NAME = 0x0C1A001Fu;
	}

	public static class MAPIUtilities
	{
		public static object GetSingleProperty(IMAPIProp prop, uint tag)
		{
			return prop.GetProp(tag);
		}
	}
}
