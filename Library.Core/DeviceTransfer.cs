/*
 * Holds per-command transfer state: last command, busy flag, completion signal and timeout value.
 */
namespace Library.Core
{
    internal class DeviceTransfer
    {
        #region DataMembers
        public ICommand lastCommand;
        public bool cmdInProgress;
        public System.Threading.AutoResetEvent completeEvent;
        public int timeout;
        #endregion
    }
}
