/*
 * Commands go through Exchange, which holds exchangeLock while it records the command in transfer,
 * writes the text and, if asked, waits on transfer.completeEvent. The channel's DataReceived
 * handler parses each incoming reply with transfer.lastCommand. Its ReadyForNextCommandEvent
 * handler releases the waiting caller. Each public request method takes a command from
 * CommandFactory, builds its text and calls Exchange. Until SetCommunicationChannel has run, the
 * send throws inside Exchange and is reported as ERR_INTERNAL.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Library.Core
{
    /// <summary>
    /// Runs one command exchange with the meter at a time over the channel that CoreComponent
    /// opened. Each reply is parsed by the command that asked for it and handed on through
    /// ObserversList.
    /// </summary>
    public class DataManager
    {
        private static DataManager singletonObject;

        private ICommunicationChannel channel;
        private DeviceTransfer transfer;
        private object exchangeLock = new object();

        /// <summary>
        /// ERR_COMM_FAIL when a connected meter stops answering, ERR_INTERNAL when the port cannot
        /// be written. Raised after the exchange has ended, so a handler may send commands.
        /// </summary>
        public event EventHandler<ErrorEventArgs> MeterDisconnectedEvent;

        private DataManager()
        {
            transfer = new DeviceTransfer();
            transfer.completeEvent = new AutoResetEvent(false);
            // Milliseconds that Exchange waits for the ready signal, so a whole reply must finish
            // within two seconds.
            transfer.timeout = 2000;
        }

        public static DataManager CurrentInstance
        {
            get
            {
                if (singletonObject == null)
                {
                    singletonObject = new DataManager();
                }
                return singletonObject;
            }
        }

        internal void SetCommunicationChannel(ICommunicationChannel communicationChannel)
        {
            // Passing the same channel again returns early, so its handlers are not subscribed
            // twice; a second subscription would parse and notify every reply twice.
            if (channel == communicationChannel)
            {
                return;
            }
            channel = communicationChannel;
            channel.DataReceived += Channel_DataReceived;
            channel.ReadyForNextCommandEvent += Channel_ReadyForNextCommandEvent;
        }

        /// <summary>
        /// With wait false, Exchange returns true as soon as the send succeeds, without waiting for
        /// the reply.
        /// </summary>
        public bool RetrieveSystemInformation(bool wait)
        {
            ICommand command = CommandFactory.GetSystemCommand();
            return Exchange(command, command.GetCommandString(), wait);
        }

        public bool RetrieveMeasurementData(bool wait)
        {
            ICommand command = CommandFactory.GetMeasCommand();
            return Exchange(command, command.GetCommandString(), wait);
        }

        public bool GetDeviceCurrentMode(bool wait)
        {
            ICommand command = CommandFactory.GetDeviceCurrModeCommand();
            return Exchange(command, command.GetCommandString(), wait);
        }

        public bool SetDeviceRespDataFormat(bool wait)
        {
            ICommand command = CommandFactory.GetDevRespFormatCommand();
            return Exchange(command, command.GetCommandString(), wait);
        }

        public bool SetDeviceRemoteMode(bool wait)
        {
            ICommand command = CommandFactory.GetDevRemoteModeCommand();
            return Exchange(command, command.GetCommandString(), wait);
        }

        public bool SetDisplayChannel(int[] channels)
        {
            IChannelCommand command = (IChannelCommand)CommandFactory.GetSetChannelCommand();
            // The ints become strings one for one; for example {1, 2} is passed as "1" and "2".
            // This and the calls below always wait.
            return Exchange(command, command.GetCommandString(Array.ConvertAll(channels, c => c.ToString())), true);
        }

        public bool SetDisplayMode(string parameter, int channel)
        {
            IModeCommand command = (IModeCommand)CommandFactory.GetModeCommand();
            return Exchange(command, command.GetCommandString(new string[] { parameter, channel.ToString() }), true);
        }

        public bool RetrieveLogData(int channel, string parameter)
        {
            ILogCommand command = (ILogCommand)CommandFactory.GetLogCommand();
            return Exchange(command, command.GetCommandString(new string[] { "CH" + channel, parameter }), true);
        }

        public bool RetrieveCalData(int channel, string parameter)
        {
            ICalCommand command = (ICalCommand)CommandFactory.GetCalCommand();
            // CalCommand reads only arguments[1], so the mode text such as "pH" yields "GETCAL pH"
            // and a carriage return; the "CH" entry does not reach the request text.
            return Exchange(command, command.GetCommandString(new string[] { "CH" + channel, parameter }), true);
        }

        /// <summary>
        /// Sends the text and, with wait, blocks until the channel is ready for the next command.
        /// Returns false when the port fails or the reply does not end within the timeout.
        /// </summary>
        private bool Exchange(ICommand command, string text, bool wait)
        {
            bool done = true;
            ErrorEventArgs.ErrorCode error = ErrorEventArgs.ErrorCode.NONE;

            lock (exchangeLock)
            {
                // lastCommand is set before sending, so a reply that arrives quickly is already
                // parsed by this command.
                transfer.lastCommand = command;
                transfer.cmdInProgress = true;
                // Clears a signal left by an earlier exchange that nobody waited on, for example
                // one sent with wait false; otherwise WaitOne would return at once.
                transfer.completeEvent.Reset();

                try
                {
                    channel.SendMessage(text);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    transfer.cmdInProgress = false;
                    done = false;
                    error = ErrorEventArgs.ErrorCode.ERR_INTERNAL;
                }

                // WaitOne returns false when the timeout passes without the channel signalling
                // readiness.
                if (done && wait && !transfer.completeEvent.WaitOne(transfer.timeout))
                {
                    transfer.cmdInProgress = false;
                    done = false;
                    // Only a meter that was connected is reported, once; the next one found is
                    // reported again through DeviceManager.
                    if (GlobalData.MeterInfo != null)
                    {
                        GlobalData.MeterInfo = null;
                        error = ErrorEventArgs.ErrorCode.ERR_COMM_FAIL;
                    }
                }
            }

            if (error != ErrorEventArgs.ErrorCode.NONE && MeterDisconnectedEvent != null)
            {
                ErrorEventArgs args = new ErrorEventArgs();
                args.Error = error;
                MeterDisconnectedEvent(this, args);
            }
            return done;
        }

        private void Channel_DataReceived(DataReceivedEventArgs e)
        {
            ICommand command = transfer.lastCommand;
            if (command == null)
            {
                return;
            }

            try
            {
                List<IResponseData> responses = command.ParseResponse(e.ReceivedData);
                // Iterates a copy because the returned list can be the command's own growing list,
                // as CalCommand's m_RespList is, so changes made to it during callbacks do not
                // disturb the loop.
                foreach (IResponseData response in responses.ToArray())
                {
                    ObserversList.Instance.Notify(response);
                }
            }
            catch (Exception ex)
            {
                // A reply that does not fit its parser is dropped.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs even when parsing throws, so results built up in the command are not handed
                // out again with the next reply.
                command.ClearAllResponses();
            }
        }

        private void Channel_ReadyForNextCommandEvent(object sender, EventArgs e)
        {
            // The channel signals this once a reply is complete; setting the event releases the
            // WaitOne in Exchange.
            transfer.cmdInProgress = false;
            transfer.completeEvent.Set();
        }
    }
}
