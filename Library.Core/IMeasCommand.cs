/*
 * Passes the command id to ICommand and defines no members of its own.
 */
namespace Library.Core
{
    public abstract class IMeasCommand : ICommand
    {
        public IMeasCommand(int id) : base(id) { }
    }
}
