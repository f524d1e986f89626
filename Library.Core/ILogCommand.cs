/*
 * Abstract ICommand base whose subclasses must build command text from arguments.
 */
using System;

namespace Library.Core
{
    public abstract class ILogCommand : ICommand
    {
        public ILogCommand(int id) : base(id) { }
        public abstract string GetCommandString(String[] arguments);
    };
}
