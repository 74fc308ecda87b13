// The storage device manager: a game component that holds the chosen storage device, selects one when asked, and tells its listeners when the device is disconnected.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace Project_Universe.Source.Save_and_load_system
{
    public class StorageDeviceManager : GameComponent
    {
        private static StorageDevice Device;
        private bool WasDeviceConnected;

        /// <summary>
        /// The chosen storage device, null until one is selected.
        /// </summary>
        public static StorageDevice GetDevice
        {
            get { return Device; }
        }

        /// <summary>
        /// Raised when the chosen device is no longer connected; a response of Prompt or Force selects a device again.
        /// </summary>
        public event EventHandler<StorageDeviceEventArgs> DeviceDisconnected;

        public StorageDeviceManager(Game in_Game)
            : base(in_Game)
        {
        }

        /// <summary>
        /// Select a storage device if none is chosen yet.
        /// </summary>
        public void PromptForDevice()
        {
            if (Device == null)
            {
                Device = new StorageDevice();
            }
        }

        /// <summary>
        /// Select a storage device again, even if one is chosen.
        /// </summary>
        public void PromptToReselectDevice()
        {
            Device = null;
            PromptForDevice();
        }

        public override void Update(GameTime in_GameTime)
        {
            bool IsDeviceConnected = Device != null && Device.IsConnected;
            if (WasDeviceConnected && !IsDeviceConnected && DeviceDisconnected != null)
            {
                StorageDeviceEventArgs Args = new StorageDeviceEventArgs();
                DeviceDisconnected(this, Args);
                if (Args.EventResponse != StorageDeviceSelectorEventResponse.None)
                {
                    PromptToReselectDevice();
                }
            }
            WasDeviceConnected = IsDeviceConnected;
            base.Update(in_GameTime);
        }
    }
}
