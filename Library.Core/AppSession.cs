namespace Library.Core
{
    /// <summary>
    /// Session state of the running program; DeviceInfo holds the connected meter's system reply
    /// and is empty while no meter is connected.
    /// </summary>
    public class AppSession
    {
        public string DeviceInfo = string.Empty;
    }
}
