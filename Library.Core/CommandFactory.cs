/*
 * Each method returns a new command object typed as ICommand, so callers cast to reach subclass
 * members such as the argument-taking GetCommandString. GetDevResponseFormatCommand and
 * GetDevRespFormatCommand both return SetRespFormatCommand. GetDeviceCurrModeCommand returns
 * GetModeCommand, while GetModeCommand returns ModeCommand.
 */
namespace Library.Core
{
    public class CommandFactory
    {
        public static ICommand GetSystemCommand()
        {
            return new SysCommand();
        }

        public static ICommand GetSetChannelCommand()
        {
            return new ChannelCommand();
        }
        public static ICommand GetMeasCommand()
        {
            return new MeasCommand();
        }
        public static ICommand GetModeCommand()
        {
            return new ModeCommand();
        }
        public static ICommand GetDevResponseFormatCommand()
        {
            return new SetRespFormatCommand();
        }
        public static ICommand GetDevRespFormatCommand()
        {
            return new SetRespFormatCommand();
        }
        public static ICommand GetDeviceCurrModeCommand()
        {
            return new GetModeCommand();
        }
        public static ICommand GetLogCommand()
        {
            return new LogCommand();
        }
        public static ICommand GetCalCommand()
        {
            return new CalCommand();
        }
        public static ICommand GetDevRemoteModeCommand()
        {
            return new SetRemoteModeCommand();
        }
    }
}
