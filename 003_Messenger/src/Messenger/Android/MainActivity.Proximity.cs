using Android.Content;
using Android.Hardware;
using Android.OS;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    public partial class MainActivity
    {
        /// <summary>
        /// The activity's reference to itself, as the call-screen handlers reach it.
        /// </summary>
        internal FSharpRef<MainActivity> @this => new FSharpRef<MainActivity>(this);

        /// <summary>
        /// Turns the screen off while something is near the proximity sensor (the phone at the ear
        /// during a call); unregisterProximity undoes it.
        /// </summary>
        internal void registerProximity()
        {
            var powerManager = (PowerManager)GetSystemService(Context.PowerService);
            proximityWakelock = FSharpOption<PowerManager.WakeLock>.Some(powerManager.NewWakeLock(WakeLockFlags.ProximityScreenOff, "Messenger:proximity"));
            var sensorManager = (SensorManager)GetSystemService(Context.SensorService);
            var proximityDevice = sensorManager.GetDefaultSensor(SensorType.Proximity);
            if (!(proximityDevice is null))
                sensorManager.RegisterListener(this, proximityDevice, SensorDelay.Normal);
        }
    }
}
