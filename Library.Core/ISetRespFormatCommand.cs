/*
 * Forwards the given command id to the ICommand base constructor, nothing more.
 */
namespace Library.Core
{
    public abstract class ISetRespFormatCommand : ICommand
    {
        public ISetRespFormatCommand(int id) : base(id) { }
    }
}
