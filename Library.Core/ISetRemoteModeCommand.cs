/*
 * Abstract ICommand base; its constructor only hands the id to ICommand.
 */
namespace Library.Core
{
    public abstract class ISetRemoteModeCommand : ICommand
    {
        public ISetRemoteModeCommand(int id) : base(id) { }
    }
}
