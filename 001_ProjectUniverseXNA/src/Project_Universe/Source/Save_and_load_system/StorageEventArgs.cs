using System;

namespace Project_Universe.Source.Save_and_load_system
{
	/// <summary>
	/// A class for storing arguments for a <see cref="StorageDeviceSelectorEvent"/> event.
	/// </summary>
	public class StorageDeviceEventArgs : EventArgs
	{
		/// <summary>
		/// The users response to a <see cref="StorageDeviceSelectorEvent"/> event.
		/// </summary>
		public StorageDeviceSelectorEventResponse EventResponse { get; set; }

		/// <summary>
		/// Constructor for the <see cref="StorageDeviceEventArgs"/> class.
		/// </summary>
		public StorageDeviceEventArgs() { }
	}

	/// <summary>
	/// A class for storing arguments for a <see cref="StorageDevicePromptEvent"/> event.
	/// </summary>
	public class StorageDevicePromptEventArgs : EventArgs
	{
		/// <summary>
		/// A storage device prompting will ask the user to prov a storage point.
		/// </summary>
		public bool PromptForDevice { get; set; }

		/// <summary>
		/// Constructor for the <see cref="StorageDevicePromptEventArgs"/> class.
		/// </summary>
		public StorageDevicePromptEventArgs() { }
	}
}
