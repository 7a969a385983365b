// Android host stand-in: android.hardware's sensor types (Sensor, SensorEvent, SensorManager, ISensorEventListener); the host has no sensors.
using System;
using Android.Runtime;

namespace Android.Hardware
{
	public enum SensorType { Accelerometer = 1, MagneticField = 2, Orientation = 3, Gyroscope = 4, Light = 5, Pressure = 6, Proximity = 8, Gravity = 9 }
	public enum SensorStatus { NoContact = -1, Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }
	public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }

	[Register ("android/hardware/Sensor", DoNotGenerateAcw = true)]
	public sealed partial class Sensor : Java.Lang.Object
	{
		public SensorType Type { get; set; }
		public float MaximumRange { get; set; }
	}

	[Register ("android/hardware/SensorEvent", DoNotGenerateAcw = true)]
	public partial class SensorEvent : Java.Lang.Object
	{
		public Sensor Sensor { get; set; }
		public System.Collections.Generic.IList<float> Values { get; set; } = new float [3];
	}

	[Register ("android/hardware/SensorEventListener", DoNotGenerateAcw = true)]
	public partial interface ISensorEventListener : IJavaObject
	{
		void OnAccuracyChanged (Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
		void OnSensorChanged (SensorEvent e);
	}

	[Register ("android/hardware/SensorManager", DoNotGenerateAcw = true)]
	public partial class SensorManager : Java.Lang.Object
	{
		public SensorManager () { }
		/// <summary>
		/// Always null, so no listener is ever registered; Android gives the sensor when the device
		/// has one.
		/// </summary>
		public Sensor GetDefaultSensor (SensorType type) => null;
		public bool RegisterListener (ISensorEventListener listener, Sensor sensor, SensorDelay samplingPeriodUs) => false;
		public void UnregisterListener (ISensorEventListener listener, Sensor sensor) { }
		public void UnregisterListener (ISensorEventListener listener) { }
	}
}
