/*
 * Runs a serial port as a request/reply channel. SendMessage records the command in CurCommand,
 * empties the shared buffer and writes the text; the receive handler then gathers reply chunks in
 * that buffer, strips the echoed command, raises DataReceived with the reply text and raises
 * ReadyForNextCommandEvent once the reply is over. A new SendMessage replaces CurCommand and
 * empties the buffer, so sending before ReadyForNextCommandEvent drops any reply still arriving.
 * GETMEAS records are checked for a field count that matches their mode, and their time field is
 * evened out against the previous record using the data rates in GlobalData. Port and baud are
 * reread from GlobalData on every Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace Library.Core
{
    /// <summary>
    /// RS232CommunicationChannel
    /// </summary>
    public class RS232CommunicationChannel : ICommunicationChannel
    {

        #region "Public Event"

        /// <summary>
        /// DataReceived
        /// </summary>
        public event DataReceivedEventHandler DataReceived;

        /// <summary>
        /// ReadyEvent
        /// </summary>
        public event EventHandler ReadyForNextCommandEvent;

        #endregion

        
        #region "Private Local Variables"

        /// <summary>
        /// BaudRate
        /// </summary>
        String baudRate = String.Empty;

        /// <summary>
        /// Parity
        /// </summary>
        String parity = String.Empty;

        /// <summary>
        /// StopBits
        /// </summary>
        String stopBits = String.Empty;

        /// <summary>
        /// DataBits
        /// </summary>
        String dataBits = String.Empty;

        /// <summary>
        /// PortName
        /// </summary>
        String portName = String.Empty;

        /// <summary>
        /// comPort
        /// </summary>
        SerialPort comPort = new SerialPort();
        const bool useNative = false;

        #endregion


        #region "Public Properties"
       
        
        /// <summary>
        /// BaudRate
        /// </summary>
        public String BaudRate
        {
            // Open reloads this from GlobalData.BaudRateToUse before using it, so a value set here
            // does not reach the port.
            get { return baudRate; }
            set { baudRate = value; }
        }
        
        /// <summary>
        /// Parity
        /// </summary>
        public String Parity
        {
            // Parsed in Open with Enum.Parse against System.IO.Ports.Parity, which accepts a
            // numeric string; the default "0" gives Parity.None.
            get { return parity; }
            set { parity = value; }
        }       
       
        /// <summary>
        /// StopBits
        /// </summary>
        public String StopBits
        {
            // Parsed in Open with Enum.Parse against System.IO.Ports.StopBits; the default "1"
            // gives StopBits.One, and text that is neither a member name nor a number throws.
            get { return stopBits; }
            set { stopBits = value; }
        }
        
        /// <summary>
        /// DtaBits
        /// </summary>
        public String DataBits
        {
            // Open reads this with int.Parse, outside its try block, so non-numeric text makes
            // Open throw FormatException to its caller.
            get { return dataBits; }
            set { dataBits = value; }
        }
        
        /// <summary>
        /// PortName
        /// </summary>
        public String PortName
        {
            // Open reloads this from GlobalData.CommPortToUse, so setting it here has no lasting
            // effect on which port is opened.
            get { return portName; }
            set { portName = value; }
        }

        /// <summary>
        /// Prompt
        /// </summary>
        string prompt = String.Empty;
        /// <summary>
        /// Only the native receive handlers look for this text; the SerialPort handler ends a reply
        /// on '&gt;' instead.
        /// </summary>
        public String Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }

        /// <summary>
        /// newLine
        /// </summary>
        string newLine = "\r";
        /// <summary>
        /// Changing this after construction changes the line end that the handlers search for, but
        /// comPort.NewLine keeps the value the constructor assigned.
        /// </summary>
        public String NewLine
        {
            get { return newLine; }
            set { newLine = value; }
        }

        #endregion


        #region "Private Local Methods"

        /// <summary>
        /// OnDataReceived
        /// </summary>
        /// <param name="e"></param>
        void OnDataReceived(DataReceivedEventArgs e)
        {
            // Runs on whichever thread received the data (the SerialPort event thread or the Mono
            // polling loop); with no subscribers the text is lost.
            if (DataReceived != null)
                DataReceived(e);
        }

        /// <summary>
        /// OnReadyForNextCommandEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnReadyForNextCommandEvent(object sender, EventArgs e)
        {
            // Like OnDataReceived, this runs synchronously on the receiving thread, so a
            // subscriber that sends the next command does so from inside the receive handler.
            if (ReadyForNextCommandEvent != null)
                ReadyForNextCommandEvent(sender, e);
        }
      
        #endregion
        
       
        /// <summary>
        /// RS232CommunicationChannel
        /// </summary>
        public RS232CommunicationChannel()
        {
            // Port and baud are taken from GlobalData here and again in Open. The framing defaults
            // are 8 data bits, parity "0" and stop bits "1", kept as strings and parsed in Open.
            baudRate = GlobalData.BaudRateToUse;
            parity = "0";
            stopBits = "1";
            dataBits = "8";
            portName = GlobalData.CommPortToUse;
            
            // Assigned only here, so a later change to the NewLine property does not reach the
            // port object.
            comPort.NewLine = newLine;
            // SerialPort raises this handler on its own worker thread, not on the thread that
            // called SendMessage.
            comPort.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);

            // Mono's SerialPort never raises DataReceived on Linux, so there a background loop
            // calls the handler while bytes wait.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // The loop runs for the life of the process. Until Open succeeds, IsOpen is false
                // and it only sleeps in 10 ms steps.
                Thread receiveLoop = new Thread(() =>
                {
                    while (true)
                    {
                        try
                        {
                            // The handler is passed null event args. It uses only sender, which it
                            // forwards to ReadyForNextCommandEvent as comPort.
                            if (comPort.IsOpen && comPort.BytesToRead > 0)
                                comPort_DataReceived(comPort, null);
                            else
                                Thread.Sleep(10);
                        }
                        catch (Exception)
                        {
                            // Any exception from reading or from the handler is swallowed and
                            // polling resumes after 10 ms, so that chunk is lost but the loop
                            // keeps going.
                            Thread.Sleep(10);
                        }
                    }
                });
                // A background thread does not keep the process alive once the foreground threads
                // end.
                receiveLoop.IsBackground = true;
                receiveLoop.Start();
            }
        }

        ~RS232CommunicationChannel()
        {
        }
 
        /// <summary>
        /// Open
        /// </summary>
        public void Open()
        {            
            // Closing first lets Open apply changed settings to a port that is already open.
            if (comPort.IsOpen)
            {
                comPort.Close();
            }

            // GlobalData wins over the PortName and BaudRate properties each time the port is
            // opened.
            portName = GlobalData.CommPortToUse;
            baudRate = GlobalData.BaudRateToUse;
            // These parses run before the try block, so FormatException or ArgumentException from
            // bad setting text leaves Open uncaught.
            comPort.BaudRate = int.Parse(baudRate);
            comPort.DataBits = int.Parse(dataBits);
            comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopBits);
            comPort.Parity = (Parity)Enum.Parse(typeof(Parity), parity);
            comPort.PortName = portName;
            // With ASCII, received bytes above 127 decode as '?', which is why the native handlers
            // patch two byte values back in by hand.
            comPort.Encoding = Encoding.ASCII;
            comPort.WriteBufferSize = 4096;
            comPort.ReadBufferSize = 4096;
            // A one-character write that stays blocked for more than 500 ms throws
            // TimeoutException, which SendMessage logs and rethrows.
            comPort.WriteTimeout = 500;
            

            try 
            {
                // A failure is only written to the console and the port stays closed. The next
                // write in SendMessage then throws because the port is not open.
                comPort.Open();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (e.InnerException != null)
                {
                    Console.WriteLine(e.InnerException.ToString());
                }
                Console.WriteLine(e.StackTrace);                
            }        

        }

        /// <summary>
        /// CloseChannel
        /// </summary>
        public void CloseChannel()
        {
            try
            {
                 // Close failures are logged, not thrown, so callers cannot tell whether the port
                 // actually closed.
                 comPort.Close();
            }
            catch (Exception e)
            {
                
                Console.WriteLine(e.Message);
                if (e.InnerException != null)
                {
                    Console.WriteLine(e.InnerException.ToString());
                }
                Console.WriteLine(e.StackTrace);  
            }
        }
                        
        /// <summary>
        /// Reply text collected across chunks. SendMessage empties it before writing, and the
        /// handlers empty it when a reply or line has been handed on.
        /// </summary>
        string buffer = String.Empty;
        /// <summary>
        /// Copy of the last reply text the SerialPort handler classified or reported.
        /// </summary>
        string buffer1 = String.Empty;
        /// <summary>
        /// Exact text of the last command sent. The handler cuts its echo out of the reply and
        /// chooses its branch by the substrings "GETLOG\r", "GETMEAS\r" and "GETMODE\r", so those
        /// commands must end with the carriage return.
        /// </summary>
        string CurCommand = "";

        /// <summary>
        /// SendMessage
        /// </summary>
        /// <param name="msg"></param>
        public void SendMessage(String msg)
        {
            

            CurCommand = msg;
            byte[] Data = Encoding.ASCII.GetBytes(msg);
            char[] TData = Encoding.ASCII.GetChars(Data);
            // Resets RejectByte, so the native handlers skip the first Data.Length + 1 bytes after
            // each send. For "GETMODE\r" (8 bytes), cmdLength is 7 and 9 bytes are skipped.
            cmdLength = Data.Length - 1;
            echoIndex = 0;


            // The port is opened lazily. Because Open logs its own failures, this catch mostly
            // sees parse errors from the settings.
            if (!comPort.IsOpen)
            {
                try
                {
                    Open();
                }
                catch (Exception e)
                {                    
                    Console.WriteLine(e.Message);
                    if (e.InnerException != null)
                    {
                        Console.WriteLine(e.InnerException.ToString());
                    }
                    Console.WriteLine(e.StackTrace); 
                    throw e;
                }
            }


            // Cleared before writing so that text left from an earlier reply is not joined to this
            // command's echo.
            buffer = String.Empty;
            try
            {
                // Characters go out one at a time with a 10 ms pause after each, so "GETMODE\r"
                // takes at least 80 ms to send.
                for (int i = 0; i < TData.Length; i++)
                {
                    comPort.Write(TData, i, 1);
                    Thread.Sleep(10);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (e.InnerException != null)
                {
                    Console.WriteLine(e.InnerException.ToString());
                }
                Console.WriteLine(e.StackTrace);
                // Write failures, including a port that failed to open, reach the caller after
                // being logged.
                throw e;
            }
        }

        /// <summary>
        /// Called once per chunk of incoming text, so a reply usually spans several calls. State
        /// carries between calls in buffer, and CurCommand decides how the reply is split. GETLOG
        /// replies are handed on line by line as lines complete. Every other reply is held until a
        /// chunk containing '&gt;' arrives, then cleaned and classified as a whole.
        /// </summary>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {            
            // ReadExisting returns only what has arrived so far, which can be part of a line or
            // several lines at once.
            string readbuf = comPort.ReadExisting();

             if (readbuf.Length == 0)
                 return;


             // Leading CR/LF are stripped only at the start of a reply; in later chunks they may
             // be the line end the code is waiting for. Example: a first chunk "\r\nGETLOG\r"
             // becomes "GETLOG\r".
             if (buffer.Length == 0)
                 readbuf = readbuf.TrimStart('\n','\r' );
            
            if (this.CurCommand.Contains("GETLOG\r"))
            {
                #region "Get LOG Command"

                    // Only the new chunk is checked for a line end; without one, the text just
                    // waits in buffer.
                    if (!readbuf.Contains(newLine))
                    {
                        buffer += readbuf;
                        return;
                    }                    
                    

                    buffer += readbuf;

                    // The command echo is discarded instead of being reported as data; log text
                    // that came after it in the same chunk is kept.
                    if (buffer.Contains(CurCommand))
                    {
                        readbuf = string.Empty;
                        // Everything up to and including the first echo is removed, along with the
                        // CR/LF that follow it. If no line end remains, the call waits for more
                        // text.
                        buffer = buffer.Substring(buffer.IndexOf(CurCommand) + CurCommand.Length).TrimStart('\n', '\r');
                        if (!buffer.Contains(newLine))
                            return;
                    }

                    // A line still arriving after the last line end waits in buffer for the rest;
                    // text with the prompt ends the reply and goes out whole.
                    int lineEnd = buffer.LastIndexOf(newLine);
                    string nextLine = buffer.IndexOf('>', lineEnd) < 0 ? buffer.Substring(lineEnd + newLine.Length) : string.Empty;
                    // Example with newLine "\r": buffer "1,2\r3," has lineEnd 3 and no '>' after
                    // it, so nextLine is "3," and buffer becomes "1,2\r", which is reported as
                    // "1,2".
                    buffer = buffer.Substring(0, buffer.Length - nextLine.Length);

                    // After trimming, text of one character or less is not reported and stays in
                    // buffer ahead of the held-back partial line.
                    if (buffer.Length > 1)
                    {                        
                        buffer = buffer.Trim();               
                        // Trailing commas and spaces go too, so a line such as "5,6, " is reported
                        // as "5,6".
                        buffer = this.buffer.TrimEnd(',', ' ', '\r', '\n');
                        buffer = this.buffer.TrimEnd('\n', '\r');

                        if (buffer.Length > 1)
                        {
                            {
                                buffer1 = buffer;
                                OnDataReceived(new DataReceivedEventArgs(buffer1));
                                readbuf = string.Empty;
                                buffer = string.Empty;

                                // A '>' anywhere in the reported text ends the log reply and
                                // releases the next command.
                                if (buffer1.IndexOf(">") >= 0)
                                {
                                    OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                                }
                            }
                        }
                    }               
                    // The held-back partial line becomes the start of buffer for the next chunk.
                    // Because buffer is then non-empty, that chunk's leading CR/LF are kept.
                    buffer += nextLine;

                #endregion

            }
            else
            {
                                
                
                // Only the new chunk is searched for the prompt, not the text already collected,
                // so each reply completes on the chunk that delivers '>'.
                if (readbuf.IndexOf(">") < 0)
                {
                    buffer += readbuf;
                    return;
                }

                

                buffer += readbuf;

                

            
                Console.WriteLine("Row Value:- "+buffer);

                if (buffer.Length > 0)
                {
                    #region "Clean Response"
                    //Keep response part and trim command echo part

                    int foundIndex = buffer.IndexOf(CurCommand);
                    // If the echo is not found, the whole collected text is kept and treated as
                    // reply.
                    if (foundIndex >= 0)
                    {
                        buffer = buffer.Substring(foundIndex + CurCommand.Length);
                    }                


                    buffer = buffer.Trim();
                    buffer = this.buffer.TrimEnd(',', ' ', '\r', '\n');
                    // The order matters. Example with CurCommand "GETMODE\r": "GETMODE\rPH,1\r\n>"
                    // loses its echo to give "PH,1\r\n>". The first TrimEnd stops at '>', and this
                    // one removes '>', LF and CR to leave "PH,1".
                    buffer = this.buffer.TrimEnd('>', '\n', '\r');
                    #endregion

                    if (buffer.Length > 0)
                    {
                        {
                            buffer1 = buffer;

                            // A reply containing "CSV" is never reported. Under GETMEAS it is
                            // dropped without even ReadyForNextCommandEvent; for any other command
                            // it releases the next command.
                            if (buffer1.IndexOf("CSV") >= 0)
                            {
                                if (CurCommand.Contains("GETMEAS\r"))
                                {
                                    readbuf = string.Empty;
                                    buffer = string.Empty;
                                    return;
                                }
                                else
                                {
                                    Console.WriteLine("Second CSV " + buffer1);
                                    OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                                    readbuf = string.Empty;
                                    buffer = string.Empty;
                                    return;
                                }
                            }
                            else if (buffer1.IndexOf("Invalid")>=0)
                            {
                                Console.WriteLine("Second Invalid " + buffer1);
                                OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                                readbuf = string.Empty;
                                buffer = string.Empty;
                                return;
                            }
                            else if (HasValidData(buffer1))
                            {

                                if (CurCommand.Contains("GETMEAS\r"))
                                {
                                    bool IsModeValid = false;
                                    // Returns the field count when it matches the mode named in
                                    // the record, otherwise 0. IsModeValid tells whether any known
                                    // mode keyword was found.
                                    int nRecLen = GetBufferLength(buffer1, ref IsModeValid);

                                    // The field count is wrong for the mode. If a previous record
                                    // exists and the mode is known, a copy of the previous record
                                    // with its time moved on by one rate step is reported instead.
                                    // Otherwise nothing is reported for this reply.
                                    if (nRecLen == 0)
                                    {
                                        if (PrevBuffer.Length > 3)
                                        {
                                            if (IsModeValid)
                                            {
                                                Console.WriteLine("Regen Data " + buffer1);
                                                buffer1 = ReGenTimeInterval(PrevBuffer);                                                
                                                OnDataReceived(new DataReceivedEventArgs(buffer1));
                                                PrevBuffer = buffer1;
                                            }
                                        }
                                    }
                                    else
                                    {

                                        if (PrevBuffer.Length > 3)
                                        {
                                            if (IsModeValid)
                                            {
                                                // The first record after a logging pause passes
                                                // unchanged and clears the pause flag, so the gap
                                                // across the pause is not rewritten.
                                                if (!GlobalData.IsDataLoggingPause)
                                                {
                                                    // Rewrites the record's time field so that it lies
                                                    // OnlineDataRateToUseOrg seconds after the previous
                                                    // record, adjusting GlobalData.OnlineDataRateToUse
                                                    // along the way.
                                                    buffer1 = CheckTimeInterval(PrevBuffer, buffer1);
                                                    
                                                }
                                                else
                                                {
                                                    GlobalData.IsDataLoggingPause = false;
                                                }
                                            }
                                        }

                                        OnDataReceived(new DataReceivedEventArgs(buffer1));
                                        // The record is stored after any rewrite, so the next
                                        // comparison starts from the adjusted time rather than the
                                        // device's.
                                        PrevBuffer = buffer1;
                                    }
                                }
                                else
                                {
                                    // Records from commands other than GETMEAS are reported
                                    // unchanged, without time checks.
                                    OnDataReceived(new DataReceivedEventArgs(buffer1));
                                }
                                // Raised for every record that passed HasValidData, including a
                                // GETMEAS record that was dropped for a wrong field count with no
                                // previous record.
                                OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                                readbuf = string.Empty;
                                buffer = string.Empty;
                                return;
                            }
                            else if (this.CurCommand.Contains("GETMODE\r"))
                            {
                                // A GETMODE reply that is not a comma-separated record is still
                                // reported as it stands.
                                if (buffer1.Length > 0)
                                {
                                    OnDataReceived(new DataReceivedEventArgs(buffer1));
                                }
                                
                                OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                                readbuf = string.Empty;
                                buffer = string.Empty;
                                return;
                            }
                            else
                            {
                                // Any other reply is only logged; it releases the next command but
                                // is not reported.
                                Console.WriteLine("Second FALSE " + buffer1);
                                OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                                readbuf = string.Empty;
                                buffer = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // A reply of only the echo and the prompt still releases the next command.
                        OnReadyForNextCommandEvent(sender, EventArgs.Empty);
                        buffer = string.Empty;
                    }
                }
            
            }
      
        }

        int echoIndex = 0, cmdLength = 0;
        /// <summary>
        /// Returns true for the first cmdLength + 2 calls after SendMessage resets echoIndex and
        /// false afterwards; the native handlers skip bytes for which it returns true. Example:
        /// after sending 8 bytes, 9 bytes are skipped, and the 10th is the first one kept.
        /// </summary>
        bool RejectByte(byte b)
        {
            bool ignore = true; // data
            if (echoIndex < cmdLength + 2)
            {
                ++echoIndex;
            }
            else
            {
                ignore = false;
            }

            return ignore;
        }



        /// <summary>
        /// Example: "A,B" passes, while "A" (one field) and "A,,B" (an empty field) fail. A string
        /// with no comma always fails.
        /// </summary>
        bool HasValidData(string buffer)
        {
            string[] tokens = buffer.Split(',');

            bool IsResponseComplete = false;
            if (tokens.Length > 1)
            {
                IsResponseComplete = true;

                for (int i = 0; i < tokens.Length; i++)
                {
                    if (tokens[i].Length < 1)
                    {
                        IsResponseComplete = false;
                        break;
                    }                    
                }
            }
            else
            {
                IsResponseComplete = false;
            }

            return IsResponseComplete;
        }

        /// <summary>
        /// Joins every field after the first with a leading space, so a keyword matches only as a
        /// whole field that has another field after it; the first field and the last field are
        /// never matched. Keywords are tried in a fixed order and the first hit decides the
        /// expected count. Example: a record whose second field is "MV" passes with 16 fields; with
        /// 15 it returns 0 and sets IsModeValid to true.
        /// </summary>
        int GetBufferLength(string CurrentData, ref bool IsModeValid)
        {
            string[] tokens = CurrentData.Split(',');

            string strFields = "";
            bool bLengthValid = false;
            bool bModeFound = false;

            // Starting at 1 leaves the first field out of the keyword search.
            for (int i = 1; i < tokens.Length; i++)
            {
                strFields += " " + tokens[i];
            }

            



            if (strFields.IndexOf(" PH ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 20)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }

            }
            else if (strFields.IndexOf(" MV ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 16)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" RMV ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 18)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" ISE ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 20)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" COND ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 25)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" SALT ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 24)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" TDS ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 25)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" RDO_MGL ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 26)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" RDO_PERC ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 26)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }
            else if (strFields.IndexOf(" RDO_PPM ") >= 0)
            {
                bModeFound = true;
                if (tokens.Length == 26)
                {
                    bLengthValid = true;
                }
                else
                {
                    bLengthValid = false;
                }
            }



            // Set even when the length check fails; the caller uses it to decide whether a short
            // record can be replaced by a regenerated one.
            IsModeValid = bModeFound;

            if (bLengthValid)
            {
                return tokens.Length;
            }
            else
            {
                return 0;
            }
        }

        int nCurrentTime;
        /// <summary>
        /// Last GETMEAS record handed to DataReceived. Callers treat a length over 3 as meaning a
        /// previous record exists, which starts the time checks.
        /// </summary>
        string PrevBuffer = String.Empty;
        int PrevBufferLen=0;
        int BufferLenCount = 0;

        /// <summary>
        /// Works on field 5 (the time) and needs field 4 to split on '-' into at least two numeric
        /// parts, or Convert and indexing throw. The record is returned unchanged when the two
        /// times use different clock formats, when they differ by more than 40 seconds, or when the
        /// gap equals OnlineDataRateToUseOrg while the current rate still equals it. Otherwise the
        /// time field is rewritten and the fields are joined again with commas.
        /// </summary>
        string CheckTimeInterval(string Prev_Data, string CurrentData)
        {
            string strRecord = CurrentData;
            string[] PrevRecTokens = Prev_Data.Split(',');            
            string[] CurTokens = CurrentData.Split(',');

            string[] PrevDateToken = PrevRecTokens[4].Split('-');
            string[] CurDateToken = CurTokens[4].Split('-');

            int PMonDay = Convert.ToInt32(PrevDateToken[1]);
            int PMonth = Convert.ToInt32(PrevDateToken[0]);
            int CurMonDay = Convert.ToInt32(CurDateToken[1]);
            int CurMonth = Convert.ToInt32(CurDateToken[0]);


            string PTime_Data = PrevRecTokens[5];
            string CTime_Data = CurTokens[5];

            long nPTime = ConvertTo24HourScal(PTime_Data);
            long nCTime = ConvertTo24HourScal(CTime_Data);
            // Times are seconds since midnight; for example, 10:00:00 AM to 10:00:14 AM gives
            // nTimeDi 14.
            long nTimeDi = nCTime - nPTime;
            
            // Across an AM/PM change, such as 11:59:58 AM to 12:00:08 PM, no correction is made.
            if (IsTimeFormatMatch(PTime_Data, CTime_Data))
            {
                // A gap of more than 40 seconds in either direction is logged as skipped data and
                // the record keeps its own time.
                if (Math.Abs(nTimeDi) > 40) //Data Skipped
                {
                    Console.WriteLine("Data Skipped" + strRecord);
                    Console.WriteLine("Data Skipped Prev data" + Prev_Data);
                }
                else
                {
                    // Record arrived late while the rate is unchanged. Example: Org 10, rate 10,
                    // gap 14 gives a new time of previous + 10 seconds; the excess of 4 is over 2,
                    // so the rate drops to 9.
                    if (nTimeDi > GlobalData.OnlineDataRateToUseOrg && GlobalData.OnlineDataRateToUseOrg == GlobalData.OnlineDataRateToUse)
                    {
                        {
                            CurTokens[5] = ConvertToStrTime(nPTime + GlobalData.OnlineDataRateToUseOrg, Is12HoursFormat(CurTokens[5]));
                            strRecord = "";
                            for (int i = 0; i < CurTokens.Length; i++)
                            {
                                strRecord += CurTokens[i] + ",";
                            }
                            strRecord = strRecord.TrimEnd(',');

                            long nExcess = (nTimeDi - GlobalData.OnlineDataRateToUse);
                            // The rate is never lowered below 3 here.
                            if (nExcess > 2 && GlobalData.OnlineDataRateToUse>2)
                            {
                                GlobalData.OnlineDataRateToUse -= 1;
                            }
                            Console.WriteLine("Timer Diff Corrected" + strRecord);
                        }
                    }
                    else if (nTimeDi < GlobalData.OnlineDataRateToUseOrg && GlobalData.OnlineDataRateToUseOrg == GlobalData.OnlineDataRateToUse)
                    {
                        {
                            // Record arrived early while the rate is unchanged. Example: Org 10,
                            // gap 6 gives a new time of previous + 10 seconds; the shortfall of 4
                            // is over 2, so the rate rises to 11.
                            CurTokens[5] = ConvertToStrTime(nPTime + GlobalData.OnlineDataRateToUseOrg, Is12HoursFormat(CurTokens[5]));
                            strRecord = "";
                            for (int i = 0; i < CurTokens.Length; i++)
                            {
                                strRecord += CurTokens[i] + ",";
                            }
                            strRecord = strRecord.TrimEnd(',');

                            

                            long nShortfall = (GlobalData.OnlineDataRateToUse-nTimeDi);
                            if (nShortfall > 2)
                            {
                                GlobalData.OnlineDataRateToUse += 1;
                            }

                            Console.WriteLine("Timer Diff Corrected" + strRecord);
                        }
                    }
                    else if (GlobalData.OnlineDataRateToUseOrg > GlobalData.OnlineDataRateToUse)
                    {
                        // The rate was lowered earlier. The record is still set to previous + Org,
                        // and the rate is stepped back up by one once the raw gap is 3 seconds or
                        // less.
                        CurTokens[5] = ConvertToStrTime(nPTime + GlobalData.OnlineDataRateToUseOrg, Is12HoursFormat(CurTokens[5]));
                        strRecord = "";
                        for (int i = 0; i < CurTokens.Length; i++)
                        {
                            strRecord += CurTokens[i] + ",";
                        }
                        strRecord = strRecord.TrimEnd(',');

                    
                        Console.WriteLine("Timer Diff Corrected" + strRecord);

                        // Recomputed as an absolute value, so a negative raw gap also counts
                        // toward stepping the rate back.
                        nTimeDi = Math.Abs(nCTime - nPTime);
                        if (nTimeDi <= 3)
                        {
                            GlobalData.OnlineDataRateToUse += 1;
                        }
                    }
                    else if (GlobalData.OnlineDataRateToUseOrg < GlobalData.OnlineDataRateToUse)
                    {
                        // The rate was raised earlier. The record is set to previous + Org, and
                        // the rate steps down by one when the raw gap is 4 seconds or less and the
                        // rate is above 2.
                        CurTokens[5] = ConvertToStrTime(nPTime + GlobalData.OnlineDataRateToUseOrg, Is12HoursFormat(CurTokens[5]));
                        strRecord = "";
                        for (int i = 0; i < CurTokens.Length; i++)
                        {
                            strRecord += CurTokens[i] + ",";
                        }
                        strRecord = strRecord.TrimEnd(',');
                      
                        Console.WriteLine("Timer Diff Corrected" + strRecord);

                        nTimeDi = Math.Abs(nCTime - nPTime);
                        if (nTimeDi <= 4 && GlobalData.OnlineDataRateToUse > 2)
                        {
                            GlobalData.OnlineDataRateToUse -= 1;
                        }
                    }
                }
            }

            return(strRecord);
        }


        /// <summary>
        /// Copies the previous record with its time field moved on by OnlineDataRateToUseOrg and
        /// keeps that field's clock format. Example: Org 10 turns "10:00:00 AM" into "10:00:10 AM".
        /// </summary>
        string ReGenTimeInterval(string Prev_Data)
        {
            string strRecord = Prev_Data;

            string[] PrevRecTokens = Prev_Data.Split(',');
            string PTime_Data = PrevRecTokens[5];
            long nPTime = ConvertTo24HourScal(PTime_Data);


            PrevRecTokens[5] = ConvertToStrTime(nPTime + GlobalData.OnlineDataRateToUseOrg, Is12HoursFormat(PrevRecTokens[5]));


            strRecord = "";
            for (int i = 0; i < PrevRecTokens.Length; i++)
            {
                strRecord += PrevRecTokens[i] + ",";
            }
            strRecord = strRecord.TrimEnd(',');

            return (strRecord);
        }


        /// <summary>
        /// True when both times contain PM, when both contain AM, or when neither contains AM or
        /// PM; any mix gives false.
        /// </summary>
        bool IsTimeFormatMatch(string PrevTime, string CureTime)
        {
            if (PrevTime.IndexOf("PM") >= 0)
            {
                if (CureTime.IndexOf("PM") >= 0)
                {
                    return true;
                }
            }
            else if (PrevTime.IndexOf("AM") >= 0)
            {

                if (CureTime.IndexOf("AM") >= 0)
                {
                    return (true);
                }
            }
            else
            {
                if ((PrevTime.IndexOf("AM") < 0) && (CureTime.IndexOf("AM") < 0))
                {
                    if ((PrevTime.IndexOf("PM") < 0) && (CureTime.IndexOf("PM") < 0))
                    {
                        return (true);
                    }
                }
            }


            return (false);
        }


        /// <summary>
        /// Turns seconds since midnight into "h:mm:ss AM/PM" or "H:mm:ss ". The hour is not
        /// zero-padded; minutes and seconds are. Example: 46805 gives "1:00:05 PM" in 12-hour form
        /// and "13:00:05 " in 24-hour form.
        /// </summary>
        string ConvertToStrTime(long nTime, bool Isb12Hour)
        {
            string s = "";
            string strF = "";

            // Wraps past midnight: 86395 + 10 becomes 5, which gives "12:00:05 AM" in 12-hour
            // form.
            nTime = nTime % (24 * 60 * 60);

            int nHour = ((int)(nTime / (60 * 60)));
            // This is the seconds within the current hour; dividing by 60 below gives the minutes.
            int nMin1 = (int)(nTime % (60 * 60));
            int nMin2 = (nMin1 / 60);
            int nSec1 = (int)(nTime % 60);

            int Hour = 0;

            if (Isb12Hour)
            {
                #region "12 Hour format"

                if (nHour < 12)
                {
                    strF = "AM";

                    // Hour 0 shows as 12 AM, and hour 12 shows as 12 PM through the else branch
                    // below.
                    if (nHour == 0)
                    {
                        Hour = 12;
                    }
                    else
                    {
                        Hour = nHour;
                    }

                }
                else
                {
                    strF = "PM";

                    if (nHour == 12)
                    {
                        Hour = 12;
                    }
                    else
                    {
                        Hour = nHour - 12;
                    }
                }

                string strVSec = "";
                string strVMin = "";

                if (nSec1 < 10)
                {
                    strVSec = "0" + nSec1;
                }
                else
                {
                    strVSec += nSec1;
                }

                if (nMin2 < 10)
                {
                    strVMin = "0" + nMin2;
                }
                else
                {
                    strVMin += nMin2;
                }

                s = (Hour + ":" + strVMin + ":" + strVSec + " " + strF);

                #endregion
            }
            else
            {
                #region "24 Hour Format"

                string strVSec = "";
                string strVMin = "";

                if (nSec1 < 10)
                {
                    strVSec = "0" + nSec1;
                }
                else
                {
                    strVSec += nSec1;
                }

                if (nMin2 < 10)
                {
                    strVMin = "0" + nMin2;
                }
                else
                {
                    strVMin += nMin2;
                }
                // With strF empty, the 24-hour string ends in a space. ConvertTo24HourScal still
                // reads it, because Convert.ToInt32 accepts surrounding whitespace.
                s = (nHour + ":" + strVMin + ":" + strVSec + " " + strF);

                #endregion
            }

            return (s);
        }

        /// <summary>
        /// Needs at least three ':'-separated parts, or indexing throws. Example: "1:00:05 PM"
        /// gives 13*3600 + 0 + 5 = 46805, and "12:30:00 AM" gives 1800.
        /// </summary>
        long ConvertTo24HourScal(string Time_Data)
        {
            string[] T2 = Time_Data.Split(':');
            int nHour = Convert.ToInt32(T2[0]);
            int nMin = Convert.ToInt32(T2[1]);
            int nSec = 0;

            long lTime = 0;


            if (Time_Data.IndexOf("PM") >= 0)
            {
                // Replacing the suffix with a space leaves only whitespace around the digits,
                // which Convert.ToInt32 accepts.
                string strT = T2[2].Replace("PM", " ");
                nSec = Convert.ToInt32(strT);

                int nHour1 = 0;
                // 12 PM stays hour 12, while other PM hours gain 12; in the AM branch, 12 becomes
                // 0.
                if (nHour == 12)
                {
                    nHour1 = 12;
                }
                else
                {
                    nHour1 = nHour + 12;
                }

                lTime = nHour1 * 60 * 60 + nMin * 60 + nSec;
            }
            else if (Time_Data.IndexOf("AM") >= 0)
            {
                string strT = T2[2].Replace("AM", " ");
                nSec = Convert.ToInt32(strT);

                int nHour1 = 0;
                if (nHour == 12)
                {
                    nHour1 = 0;
                }
                else
                {
                    nHour1 = nHour;
                }

                lTime = nHour1 * 60 * 60 + nMin * 60 + nSec;
            }
            else
            {
                nSec = Convert.ToInt32(T2[2]);
                lTime = nHour * 60 * 60 + nMin * 60 + nSec;
            }
            return lTime;
        }

        /// <summary>
        /// Any time text containing "AM" or "PM" counts as 12-hour form.
        /// </summary>
        bool Is12HoursFormat(string strDateTime)
        {
            if (strDateTime.IndexOf("AM") >= 0)
            {
                return (true);
            }
            if (strDateTime.IndexOf("PM") >= 0)
            {
                return (true);
            }

            return (false);
        }


        /// <summary>
        /// comPort_DataReceived1
        /// </summary>
        void NativeComPort_DataReceived1()
        {
            // Reads raw bytes through SerialCommWrapper, drops the echo bytes counted by
            // RejectByte, and then reports each complete line separately rather than waiting for
            // the whole reply. The Prompt text, if set, marks the end of the reply.
            List<byte> rxData = new List<byte>();

            int n = SerialCommWrapper.BytesToRead();
            if (n == 0)
                return;

            // Reads the n bytes into rxBuf; if the call fails, no bytes are kept and the method
            // returns below.
            bool ret = SerialCommWrapper.ReadByte(rxBuf, n);
            if (ret)
            {
                for (int i = 0; i < n; i++)
                {
                    byte b = Marshal.ReadByte(new IntPtr(rxBuf.ToInt32() + i));
                    // Echo bytes are dropped before decoding, so the text below starts after the
                    // command's echo.
                    if (RejectByte(b))
                        continue;
                    rxData.Add(b);
                }
            }

            if (rxData.ToArray().Length == 0)
                return;


            

            byte[] xtemp = rxData.ToArray();
            string readbuf = Encoding.ASCII.GetString(xtemp);   

    // The ASCII decoder gives one character per byte and turns bytes above 127 into '?', so
    // position i in the bytes matches position i in the string, and these two byte values are put
    // back as the characters shown.
    for (int i=0;i<xtemp.Length;i++)
    {
        if (xtemp[i] == 230)
        {
            readbuf = readbuf.Remove(i,1);
            readbuf = readbuf.Insert(i, "µ");
        }

        if (xtemp[i] == 248)
        {
            readbuf = readbuf.Remove(i, 1);
            readbuf = readbuf.Insert(i, "˚");
        }
    }


            if (readbuf.Length == 0)
                return;


            // Without a line end the text only accumulates. If Prompt is set and appears in the
            // collected text, the reply ends and the buffer is emptied unreported.
            if (!readbuf.Contains(newLine))
            {
                buffer += readbuf;

                if (!String.IsNullOrEmpty(prompt))
                {
                    if (buffer.Contains(prompt))
                    {
                        Console.Write("B" + buffer + "B");
                        OnReadyForNextCommandEvent(this, EventArgs.Empty);
                        readbuf = string.Empty;
                        buffer = string.Empty;
                        return;
                    }
                }
            }
            else
            {
                // Each line end closes one line: the buffered text plus the part before the line
                // end is reported if non-empty, and scanning continues with the rest.
                do
                {
                    int nPos = readbuf.IndexOf(newLine);
                    if (nPos >= 0)
                    {
                        buffer += readbuf.Substring(0, nPos);
                    
                        if (buffer.Length > 0)
                        {                            
                            Console.Write("A" + buffer + "A");
                            OnDataReceived(new DataReceivedEventArgs(buffer));

                            buffer = String.Empty;
                        }

                        readbuf = readbuf.Substring(nPos + newLine.Length);
                    }
                }
                while (readbuf.Contains(newLine));
            
                // Text after the last line end that contains Prompt ends the reply and is
                // discarded instead of being kept for the next chunk.
                if (!String.IsNullOrEmpty(prompt))
                {
                    if (readbuf.Contains(prompt))
                    {
                        buffer = String.Empty;
                        readbuf = String.Empty;
                        OnReadyForNextCommandEvent(this, EventArgs.Empty);
                        Console.Write("B" + readbuf + "B");                        
                    }
                }


                // Any partial line left over is kept so the next chunk can complete it.
                buffer += readbuf;
            }
        }

        /// <summary>
        /// Same reading and decoding as NativeComPort_DataReceived1, but only lines that pass
        /// HasValidData are reported, and the Prompt check runs inside the line loop.
        /// </summary>
        void NativeComPort_DataReceived()
        {
            List<byte> rxData = new List<byte>();

            int n = SerialCommWrapper.BytesToRead();
            if (n == 0)
                return;

            bool ret = SerialCommWrapper.ReadByte(rxBuf, n);
            if (ret)
            {
                for (int i = 0; i < n; i++)
                {
                    byte b = Marshal.ReadByte(new IntPtr(rxBuf.ToInt32() + i));
                    if (RejectByte(b))
                        continue;
                    rxData.Add(b);
                }
            }
            if (rxData.ToArray().Length == 0)
                return;


            

            byte[] xtemp = rxData.ToArray();
            string readbuf = Encoding.ASCII.GetString(xtemp);      

    for (int i=0;i<xtemp.Length;i++)
    {
        if (xtemp[i] == 230)
        {
            readbuf = readbuf.Remove(i,1);
            readbuf = readbuf.Insert(i, "µ");
        }

        if (xtemp[i] == 248)
        {
            readbuf = readbuf.Remove(i, 1);
            readbuf = readbuf.Insert(i, "˚");
        }
    }


            if (readbuf.Length == 0)
                return;


            if (!readbuf.Contains(newLine))
            {
                buffer += readbuf;

                if (!String.IsNullOrEmpty(prompt))
                {
                    if (buffer.Contains(prompt))
                    {
                        OnReadyForNextCommandEvent(this, EventArgs.Empty);
                        buffer = string.Empty;
                        return;
                    }
                }
            }
            else
            {
                do
                {
                    int nPos = readbuf.IndexOf(newLine);
                    if (nPos >= 0)
                    {
                        buffer += readbuf.Substring(0, nPos);

                        // A line that fails HasValidData is not cleared, so it stays at the front
                        // of buffer and the next line is appended to it.
                        if (buffer.Length > 0 && HasValidData(buffer))
                        {
                            OnDataReceived(new DataReceivedEventArgs(buffer));

                            buffer = String.Empty;
                        }

                        readbuf = readbuf.Substring(nPos + newLine.Length);
                    }

                    if (!String.IsNullOrEmpty(prompt))
                    {
                        // The reply ends only when Prompt is in the remaining text and no further
                        // line end follows.
                        if (readbuf.Contains(prompt) && !readbuf.Contains(newLine))
                        {
                            OnReadyForNextCommandEvent(this, EventArgs.Empty);
                            readbuf = String.Empty;
                            buffer = String.Empty;
                        }
                    }
                }
                while (readbuf.Contains(newLine));


                buffer += readbuf;
            }
        }


      
        #region "Private local Data"

        //Native communication related memebers
        static bool createdNew = false;

        /// <summary>
        /// Shared by all instances; MyCallback waits on it before each read pass.
        /// </summary>
        static System.Threading.WaitHandle waitHandle;
        /// <summary>
        /// Thread for MyCallback, created with each instance; creating it does not start it.
        /// </summary>
        Thread t = new Thread(MyCallback);
        IntPtr rxBuf;
        /// <summary>
        /// Loops forever, running one read pass on the channel from ChannelFactory each time
        /// waitHandle is signalled. The cast throws InvalidCastException if the factory returns
        /// another channel type for Protocol.RS232.
        /// </summary>
        static void MyCallback()
        {
            //Only works for RS232CommunicationChannel
            RS232CommunicationChannel rs232 = (RS232CommunicationChannel)ChannelFactory.GetCommunicationChannel(Protocol.RS232);
            
            while (true)
            {
                //at any time only one thread must be allow to execute comport_datareceived 
                waitHandle.WaitOne();

                rs232.NativeComPort_DataReceived1();
            }

        }

        #endregion
    }
}
