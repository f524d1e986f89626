/*
 * Contract for a text link to a meter: open it, send messages, close it, and raise events for
 * received data and readiness.
 */
using System;

namespace Library.Core
{
    public delegate void DataReceivedEventHandler(DataReceivedEventArgs e);

    public interface ICommunicationChannel
    {
        void SendMessage(string message);
        void Open();
        void CloseChannel();

        event DataReceivedEventHandler DataReceived;

        event EventHandler ReadyForNextCommandEvent;

        string Prompt { get; set; }
        string NewLine { get; set; }
    } // Interface
} // Namespace
