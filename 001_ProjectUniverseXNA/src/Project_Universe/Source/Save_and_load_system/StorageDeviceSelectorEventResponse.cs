/*
 * Names the three ways a storage-device selection can be requested.
 */
namespace Project_Universe.Source.Save_and_load_system
{
    public enum StorageDeviceSelectorEventResponse
    {
        None = 0,
        Prompt,
        Force,
    }
}
