/*
 * Abstract ICommand subclass that only forwards its command id upward.
 */
namespace Library.Core
{
    public abstract class IGetModeCommand : ICommand
    {
        public IGetModeCommand(int id) : base(id) { }
    }
}
