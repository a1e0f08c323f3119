// Stand-in for the device's Hardware library. This machine has no on-screen input panel, so it
// is never enabled, has no height, and SIPChanged is never raised.
namespace System
{
	public class Hardware
	{
		public bool SIPEnabled
		{
			get { return false; }
		}

		public int SIPHeight
		{
			get { return 0; }
		}

#pragma warning disable 67
		public event EventHandler SIPChanged;
#pragma warning restore 67
	}
}
