// Android host stand-in: android.os.Parcel's data: ints written in order and read back from the data position.
using System.Collections.Generic;

namespace Android.OS
{
	public sealed partial class Parcel
	{
		readonly List<int> data = new List<int> ();
		int position;

		public static Parcel Obtain () => new Parcel (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef);
		public int DataPosition () => position;
		public void SetDataPosition (int pos) => position = pos;
		public void WriteInt (int val)
		{
			if (position < data.Count)
				data [position] = val;
			else
				data.Add (val);
			position++;
		}
		public int ReadInt () => position < data.Count ? data [position++] : 0;
		public void Recycle () { data.Clear (); position = 0; }
	}
}
