// Stand-ins for InTheHand's Guid2 and Assembly2 (device versions of missing desktop members),
// handed on to the runtime.
namespace InTheHand
{
	public static class Guid2
	{
		public static System.Guid NewGuid()
		{
			return System.Guid.NewGuid();
		}
	}
}

namespace InTheHand.Reflection
{
	public static class Assembly2
	{
		public static System.Reflection.Assembly GetEntryAssembly()
		{
			return System.Reflection.Assembly.GetEntryAssembly();
		}
	}
}
