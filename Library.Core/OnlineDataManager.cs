/*
 * Drives periodic polling of a connected meter for live data, and runs one-shot retrieval of log
 * and calibration data. A 200 ms tick comes from a periodic winmm timer when timeSetEvent
 * succeeds. Otherwise it comes from a one-shot System.Timers timer that re-arms itself and wakes a
 * worker thread. Either way, each tick runs SendNextCommandEx, which uses elapsed time to decide
 * when the measurement request is due and spaces the mode, format and system-information requests
 * between measurements. Requests go out through DataManager, and Callback clears
 * waitingForResponse when a subscribed response arrives. A failed request sets error, which stops
 * the active timer and raises MeasErrorEvent unless polling was stopped on purpose.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace Library.Core
{
    /// <summary>
    /// Only one instance exists: the constructor is private, and the worker and the static winmm
    /// callback both reach shared state through CurrentInstance.
    /// </summary>
    public class OnlineDataManager : ISubscriber
    {
        /// <summary>
        /// Loaded into respWaitCount by SendNextCommand; SendNextCommandEx sets respWaitCount to 0
        /// instead.
        /// </summary>
        private const int RESP_WAIT_COUNT = 10; //1's 

        #region Winmm timer API's
        private const string WINMM = "winmm.dll";
        private const string KERNEL32 = "kernel32.dll";

        /// <summary>
        /// Passed as fuEvent, so the timer fires every uDelay milliseconds until timeKillEvent.
        /// Because TIME_CALLBACK_FUNCTION is 0, the same value also selects a function callback.
        /// </summary>
        private const int TIME_PERIODIC = 1;
        private const int TIME_CALLBACK_FUNCTION = 0x0000;      /* program counter as CalbackPtr */
        private const int TIME_KILL_SYNCHRONOUS = 0x0100;   /* C205 Synchronuous killing of timer */

        /// <summary>
        /// The callback shape that winmm calls on its own thread. A delegate handed to native code
        /// must stay referenced for as long as the timer lives, which hookProcDelegate ensures.
        /// </summary>
        private delegate void MMTimerProc(uint timerid, uint msg, IntPtr user, uint dw1, uint dw2);

        [DllImport(WINMM, 
            CharSet = CharSet.Ansi,
            SetLastError = true,
            ExactSpelling = true,
            CallingConvention = CallingConvention.Winapi)] 
        private static extern uint timeSetEvent(uint uDelay,
                                                uint uResolution,
                                                [MarshalAs(UnmanagedType.FunctionPtr)]MMTimerProc lpTimeProc,
                                                uint dwUser, 
                                                Int32 fuEvent);
       
        [DllImport(WINMM, CharSet = CharSet.Unicode, ExactSpelling = true)] 
        private static extern uint timeKillEvent(uint uTimerID);       
        [DllImport(KERNEL32)]
        private static extern bool QueryPerformanceCounter(out long PerformanceCount);
        [DllImport(KERNEL32)]
        private static extern bool QueryPerformanceFrequency(out long Frequency);
        #endregion       

        private static OnlineDataManager singletonObject;

        /// <summary>
        /// Carries the code in measErrorCode; OnMeasErrorEvent suppresses it while forceStopped is
        /// set.
        /// </summary>
        public event EventHandler<ErrorEventArgs> MeasErrorEvent;

        /// <summary>
        /// Fallback tick, started only when timeSetEvent returned 0. AutoReset is off, so
        /// OnlineDataTimer_Handler re-arms it on each tick, and the loop ends as soon as the
        /// handler stops re-arming it.
        /// </summary>
        private System.Timers.Timer onlineDataTimer;
        /// <summary>
        /// One-shot 50 ms timers that run log or calibration retrieval on a timer thread instead of
        /// the caller's thread.
        /// </summary>
        private System.Timers.Timer logDataTimer;
        private System.Timers.Timer calDataTimer;
        /// <summary>
        /// True from StartReadingLiveData until a stop. It blocks a second start and tells the stop
        /// methods whether the polling state needs resetting.
        /// </summary>
        private bool IsRunning;        
        /// <summary>
        /// Set before each request. Callback clears it when a subscribed response arrives, and it
        /// is also cleared directly when the request call fails.
        /// </summary>
        private bool waitingForResponse;
        /// <summary>
        /// 0 until the first SendNextCommandEx call, which seeds both reference times and sets it
        /// to 1.
        /// </summary>
        private int Time_Waiting;
        private int Time_Counter;
        /// <summary>
        /// When 0, the next tick whose elapsed hours match sends the measurement request at once
        /// instead of waiting out the rate. It is set back to 0 when the system-information request
        /// fails.
        /// </summary>
        private int nFirstTimeCounter;
        private int nToggleCounter;
        /// <summary>
        /// Reference time for the measurement schedule, reset each time the measurement step is
        /// due.
        /// </summary>
        private DateTime now_MeasData;
        /// <summary>
        /// Reference time for pacing the mode, format and system-information requests between
        /// measurements. It is reset along with now_MeasData and again whenever one of those
        /// requests goes out.
        /// </summary>
        private DateTime now_MeasData_1;

        /// <summary>
        /// Holds a seconds adjustment that is reset to 0 whenever the measurement clock is reset.
        /// </summary>
        private OnlineUpdateAdjust measUpdateAdjust;

        /// <summary>
        /// The step, from 0 to 4, of the switch-mode sequence that RunSwitchModeCommands handles
        /// next.
        /// </summary>
        private int nextSwitchModeCmd;
        private int respWaitCount;
        
        private bool switchMode;        
        /// <summary>
        /// Five entries, one per switch-mode step. SetChannelModes fills them, and
        /// RunSwitchModeCommands skips any step whose entry is false.
        /// </summary>
        private bool[] flags;
        private int[] setChannels;
        private string[] setParameters;

        /// <summary>
        /// True after a deliberate stop and while the winmm timer is being replaced. It silences
        /// MeasErrorEvent and makes the fallback handler stop re-arming.
        /// </summary>
        private bool forceStopped;

        /// <summary>
        /// The secondary request that SendNextCommandEx sends next: 2 is the data format, 1 the
        /// current mode, 0 system information. SendNextCommand numbers its steps differently,
        /// starting from -1.
        /// </summary>
        private int nextCmd = -1;
        /// <summary>
        /// Tick period in ms for both timers; SetOnlineDataUpdateRate resets it to 200.
        /// </summary>
        private int TIMER_MS = 200;
        /// <summary>
        /// Ticks per update period, computed as rate * 1000 / TIMER_MS; countTimeout counts down
        /// from this value.
        /// </summary>
        private int COUNTER_TIMEOUT = 15;
        private int countTimeout = 15;

        /// <summary>
        /// Channel and parameter of the pending log or calibration request. Both kinds of request
        /// share these fields, and a channel of 0 or an empty parameter means there is nothing to
        /// retrieve.
        /// </summary>
        private string m_parameter = "";
        private int m_channel;
        /// <summary>
        /// Held from StartReadingLogData or StartReadingCalData until the delayed retrieval
        /// finishes, so only one of the two can be pending at a time.
        /// </summary>
        private bool IsLogging;

        private bool setrespFormatCmd = true;

        private bool appStart = true;
        private int residueCount;
        /// <summary>
        /// Set when a request in SendNextCommandEx fails. TimerFunction then wakes the worker to
        /// stop the winmm timer, while the fallback handler stops re-arming and reports the error.
        /// </summary>
        private bool error;

        /// <summary>
        /// Index 0 in the worker's WaitAny array; each time it is set, the worker runs one
        /// SendNextCommandEx.
        /// </summary>
        private AutoResetEvent sendCommandEvent = new AutoResetEvent(false);
        /// <summary>
        /// Index 1 in the WaitAny array; it ends the worker loop so the thread exits.
        /// </summary>
        private AutoResetEvent stopThreadEvent = new AutoResetEvent(false);
        /// <summary>
        /// Index 2 in the WaitAny array. It makes the worker kill the winmm timer and raise
        /// MeasErrorEvent. TimerFunction sets it when a request fails.
        /// </summary>
        private AutoResetEvent setErrorEvent = new AutoResetEvent(false);       

        /// <summary>
        /// 0 when no winmm timer is held. It is also 0 when timeSetEvent fails, which makes
        /// StartReadingLiveData fall back to onlineDataTimer.
        /// </summary>
        private uint timerId;
        private MMTimerProc hookProcDelegate;

        private Thread workerThread;
        private Worker workerObject = new Worker();
        /// <summary>
        /// Copied into the event args. It is set to NONE before each request and to
        /// DATA_NOT_AVAILABLE_ERROR when the system-information request fails.
        /// </summary>
        private ErrorEventArgs.ErrorCode measErrorCode;

        /// <summary>
        /// Loop run on workerThread. The same Worker object is reused whenever a new thread is
        /// created, so its flags are reset when the loop exits.
        /// </summary>
        private class Worker
        {
            private volatile bool _shouldStop;
            public volatile bool _IsRunning;

            public void DoWork()
            {
                OnlineDataManager manager = OnlineDataManager.CurrentInstance;

                // Each pass handles one signalled event; after a stop signal, the loop exits and
                // the thread ends.
                while (!_shouldStop)
                {
                    int command;
                    _IsRunning = true;                    
                                        
                    // Blocks until one of the three events is set. WaitAny returns the lowest
                    // index among the signalled events, so a pending send is handled before a stop
                    // or an error.
                    command = WaitHandle.WaitAny(new AutoResetEvent[] { manager.sendCommandEvent, manager.stopThreadEvent , manager.setErrorEvent });

                    if (command == 0)
                    {                        
                       manager.SendNextCommandEx();                        
                    }
                    else if (command == 1)
                    {                        
                        _shouldStop = true;
                    }
                    else if (command == 2)
                    {
                        manager.OnlineMeasError();
                    }
                }
                // Cleared so that a later thread running this same object enters the loop again,
                // and so that EndReadingLiveData sees the worker as gone.
                _shouldStop = false;
                _IsRunning = false;

                System.Console.WriteLine("worker thread: terminating gracefully.");
            }
        }
               
        /// <summary>
        /// Subscribes to the meter-mode, data-format, measurement, parameter, pressure-unit,
        /// display and settings responses. It then creates the three timers with their handlers and
        /// builds the worker thread without starting it.
        /// </summary>
        private OnlineDataManager()
        {
            SubscribeFor(RespId.RESP_249_METER_MODE);
            SubscribeFor(RespId.RESP_250_RESP_DATA_FORMAT);
            SubscribeFor(RespId.RESP_248_MEAS_DATA);
            SubscribeFor(RespId.RESP_234_MEAS_PARAMETER_PH);
            SubscribeFor(RespId.RESP_236_MEAS_PARAMETER_MV);
            SubscribeFor(RespId.RESP_238_MEAS_PARAMETER_ION);
            SubscribeFor(RespId.RESP_240_MEAS_PARAMETER_DO);
            SubscribeFor(RespId.RESP_242_MEAS_PARAMETER_BOD);
            SubscribeFor(RespId.RESP_244_MEAS_PARAMETER_OUR);
            SubscribeFor(RespId.RESP_246_MEAS_PARAMETER_SOUR);
            SubscribeFor(RespId.RESP_233_DISPLAY_MODE);
            SubscribeFor(RespId.RESP_265_DISPLAY_MEASCHAN);
            SubscribeFor(RespId.RESP_235_MEAS_PRESSUREUNIT_PH);
            SubscribeFor(RespId.RESP_237_MEAS_PRESSUREUNIT_MV);
            SubscribeFor(RespId.RESP_239_MEAS_PRESSUREUNIT_ION);
            SubscribeFor(RespId.RESP_241_MEAS_PRESSUREUNIT_DO);
            SubscribeFor(RespId.RESP_243_MEAS_PRESSUREUNIT_BOD);
            SubscribeFor(RespId.RESP_245_MEAS_PRESSUREUNIT_OUR);
            SubscribeFor(RespId.RESP_247_MEAS_PRESSUREUNIT_SOUR);
            SubscribeFor(RespId.RESP_232_SYS_SETTINGS);

            this.measUpdateAdjust = new OnlineUpdateAdjust();

            // Ticks per period: an update rate of 3 s gives 3 * 1000 / 200 = 15.
            COUNTER_TIMEOUT = GlobalData.UpdateRateToUse * 1000 / TIMER_MS;

            onlineDataTimer = new System.Timers.Timer(TIMER_MS);
            onlineDataTimer.AutoReset = false;
            onlineDataTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnlineDataTimer_Handler);

            logDataTimer = new System.Timers.Timer(50);
            logDataTimer.AutoReset = false;
            logDataTimer.Elapsed += new System.Timers.ElapsedEventHandler(LogTimer_Handler);

            calDataTimer = new System.Timers.Timer(50);
            calDataTimer.AutoReset = false;
            calDataTimer.Elapsed += new System.Timers.ElapsedEventHandler(CalTimer_Handler);

            flags = new bool[5];

            timerId = 0;
            // Kept in a field for as long as the manager lives, so the winmm callback stays
            // reachable.
            hookProcDelegate = new MMTimerProc(TimerFunction);

            // Not started here; StartReadingLiveData starts it on first use.
            this.workerThread = new Thread(this.workerObject.DoWork);

            measErrorCode = ErrorEventArgs.ErrorCode.NONE;
        }

        /// <summary>
        /// Creates the instance on first access. Construction subscribes and builds the timers but
        /// starts no polling.
        /// </summary>
        public static OnlineDataManager CurrentInstance
        {
            get
            {
                if (singletonObject == null)
                    singletonObject = new OnlineDataManager();
                return singletonObject;
            }
        }
        /// <summary>
        /// Finalizer: signals the worker to end, clears the polling state and kills any winmm
        /// timer, much as EndReadingLiveData does.
        /// </summary>
        ~OnlineDataManager()
        {
            if (this.workerObject._IsRunning)
            {
                this.stopThreadEvent.Set();
            }
          
             this.onlineDataTimer.Stop();           
             this.IsRunning = false;
             this.waitingForResponse = false;
             this.nextCmd = -1;
             this.switchMode = false;
             this.nextSwitchModeCmd = 0;
             this.forceStopped = true;            

            if (this.timerId != 0)
            {
                timeKillEvent(this.timerId);                
            }

            Thread.Sleep(50);
        }

        /// <summary>
        /// Stores the rate in the three global rate values and recomputes the tick count. Example:
        /// 7 s gives a COUNTER_TIMEOUT of 35, and TIMER_MS * 35 / 1000 passes 7 to SetMeasRate, the
        /// same value the else branch passes.
        /// </summary>
        public void SetOnlineDataUpdateRate(int updateRate)
        {
            GlobalData.OnlineDataRateToUse = updateRate;
            GlobalData.UpdateRateToUse = updateRate;
            GlobalData.OnlineDataRateToUseOrg = updateRate;

            this.TIMER_MS = 200;
            this.COUNTER_TIMEOUT = updateRate * 1000 / this.TIMER_MS;
            this.countTimeout = this.COUNTER_TIMEOUT;

            // While a winmm timer exists, it is killed, the measurement clock is reset and a new
            // timer is created. forceStopped stays set during the swap, so MeasErrorEvent stays
            // silent.
            if (this.timerId != 0)
            {                
                this.waitingForResponse = false;
                this.forceStopped = true;
                timeKillEvent(this.timerId);
                Thread.Sleep(50);

                MeasCommand.ResetMeasTime();
                this.measUpdateAdjust.SetSecsToAdjust(0);
                MeasCommand.SetMeasRate(this.TIMER_MS * this.COUNTER_TIMEOUT / 1000);                

                this.forceStopped = false;
                this.timerId = timeSetEvent((uint)this.TIMER_MS, 0, hookProcDelegate, 0, TIME_PERIODIC);                
            }
            else
            {
                MeasCommand.ResetMeasTime();
                this.measUpdateAdjust.SetSecsToAdjust(0);
                MeasCommand.SetMeasRate(updateRate);
            }
        }

        /// <summary>
        /// Ignored unless the device is connected and no log or calibration retrieval is pending.
        /// After 50 ms, LogTimer_Handler does the retrieval and then clears the channel, the
        /// parameter and IsLogging.
        /// </summary>
        public void StartReadingLogData(int channel, string parameter)
        {
            if (DeviceManager.CurrentInstance.IsDeviceConnected() && !this.IsLogging)
            {
                logDataTimer.Stop();

                m_channel = channel;
                m_parameter = parameter;

                this.IsLogging = true;
                this.forceStopped = false;

                logDataTimer.Start();
            }
        }
        
        /// <summary>
        /// Same as StartReadingLogData, but it retrieves calibration data through CalTimer_Handler;
        /// both share m_channel, m_parameter and IsLogging.
        /// </summary>
        public void StartReadingCalData(int channel, string parameter)
        {
            if (DeviceManager.CurrentInstance.IsDeviceConnected() && !this.IsLogging)
            {
                m_channel = channel;
                m_parameter = parameter;

                this.IsLogging = true;
                this.forceStopped = false;

                calDataTimer.Start();
            }
        }

        /// <summary>
        /// Ignored unless the device is connected and polling is not already running. It resets the
        /// counters, makes sure the worker thread is running, resets the measurement clock and
        /// starts the tick, preferring the winmm timer.
        /// </summary>
        public void StartReadingLiveData()
        {
            if (DeviceManager.CurrentInstance.IsDeviceConnected() && !this.IsRunning)
            {
                this.IsRunning = true;
                this.forceStopped = false;

                // For the MM41 model nextCmd becomes 0; for any other model, a value of -1, as
                // left by a stop, is kept.
                if (GlobalData.MeterInfo.GetMeterModel() == MeterInformation.Model.MM41_MODEL)
                {
                    nextCmd = 0;
                }
                else
                {
                    if (nextCmd != -1)
                    {
                        this.nextCmd = 0;
                    }
                }

                this.setrespFormatCmd = true;
                this.residueCount = 0;
                this.countTimeout = this.COUNTER_TIMEOUT;
                this.onlineDataTimer.Enabled = false;
                this.onlineDataTimer.Interval = TIMER_MS;
                this.error = false;

                // A thread can only be started once. After StopReadingLiveData suspends it, it is
                // resumed instead of restarted; after EndReadingLiveData ends it, the worker runs
                // again on a new thread.
                if (this.workerThread.ThreadState == ThreadState.Stopped)
                {
                    this.workerThread = new Thread(this.workerObject.DoWork);
                }
                if (this.workerThread.ThreadState == ThreadState.Unstarted)
                {
                    this.workerThread.Start();
                    // Pauses 200 ms after starting the worker, before any tick is armed.
                    Thread.Sleep(200);
                }
                else if (this.workerThread.ThreadState == ThreadState.Suspended)
                {
                    this.workerThread.Resume();
                }

                MeasCommand.ResetMeasTime();
                this.measUpdateAdjust.SetSecsToAdjust(0);
                MeasCommand.SetMeasRate(this.TIMER_MS * this.COUNTER_TIMEOUT / 1000);

                // timeSetEvent returns 0 when it cannot create the timer. The second check then
                // falls back to onlineDataTimer, whose ticks wake the worker through
                // sendCommandEvent.
                if (this.timerId == 0)
                {
                    this.timerId = timeSetEvent((uint)this.TIMER_MS, 0, hookProcDelegate, 0, TIME_PERIODIC);
                }

                if (this.timerId == 0)
                {
                    onlineDataTimer.Start();
                }
            }
        }

        /// <summary>
        /// Builds the switch-mode plan from the first four channels, so channels needs at least
        /// four entries. flags[0] is always set, and flags[k] for k from 1 to 4 is set when any of
        /// channels[0] to channels[k-1] equals k. Example: {1, 2, 3, 4} sets all five flags; {3, 0,
        /// 0, 0} sets only flags[0] and flags[3].
        /// </summary>
        public void SetChannelModes(int[] channels, string[] parameters)
        {
            this.setChannels = channels;
            this.setParameters = parameters;

            for (int index = 0; index < flags.Length; index++)
            {
                flags[index] = false;
            }

            flags[0] = true;

            if (this.setChannels[0] == 1)
            {
                flags[1] = true;
            }

            if (this.setChannels[0] == 2)
            {
                flags[2] = true;
            }

            if (this.setChannels[0] == 3)
            {
                flags[3] = true;
            }

            if (this.setChannels[0] == 4)
            {
                flags[4] = true;
            }

            if (this.setChannels[1] == 2)
            {
                flags[2] = true;
            }

            if (this.setChannels[1] == 3)
            {
                flags[3] = true;
            }

            if (this.setChannels[1] == 4)
            {
                flags[4] = true;
            }

            if (this.setChannels[2] == 3)
            {
                flags[3] = true;
            }

            if (this.setChannels[2] == 4)
            {
                flags[4] = true;
            }

            if (this.setChannels[3] == 4)
            {
                flags[4] = true;
            }

            this.switchMode = true;
        }
        /// <summary>
        /// Pauses polling. It suspends the worker rather than ending it, so StartReadingLiveData
        /// can resume the same thread, and it kills the winmm timer; nextCmd goes back to -1.
        /// </summary>
        public void StopReadingLiveData()
        {            
            if (IsRunning)
            {
                this.onlineDataTimer.Stop();                
                this.IsRunning = false;
                this.waitingForResponse = false;
                this.nextCmd = -1;
                this.switchMode = false;
                this.nextSwitchModeCmd = 0;

                this.forceStopped = true;

                if (this.workerThread.ThreadState == ThreadState.Running)
                {
                    this.workerThread.Suspend();
                }               

                if (this.timerId != 0)
                {
                    timeKillEvent(this.timerId);                    
                }

                // Cleared so that the next StartReadingLiveData creates a fresh winmm timer.
                this.timerId = 0;

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Fully ends polling by stopping the worker thread through stopThreadEvent. The thread
        /// cannot be started again afterwards; StartReadingLiveData makes a new one.
        /// </summary>
        public void EndReadingLiveData()
        {
            if (this.IsRunning)
            {
                this.onlineDataTimer.Stop();                
                this.IsRunning = false;
                this.waitingForResponse = false;
                this.nextCmd = -1;
                this.switchMode = false;
                this.nextSwitchModeCmd = 0;

                this.forceStopped = true;
            }

            // Signalled only while the worker is in its loop. An AutoResetEvent would otherwise
            // stay set and end a later worker as soon as it started waiting.
            if (this.workerObject._IsRunning)
            {
                this.stopThreadEvent.Set();
            }

            if (this.timerId != 0)
            {
                timeKillEvent(this.timerId);
            }

            this.timerId = 0;            
            Thread.Sleep(50);
        }

        /// <summary>
        /// Raises MeasErrorEvent with measErrorCode unless forceStopped marks a deliberate stop.
        /// </summary>
        private void OnMeasErrorEvent()
        {
            if (!forceStopped)
            {
                if (MeasErrorEvent != null)
                {
                    var args = new ErrorEventArgs();
                    args.Error = this.measErrorCode;
                    MeasErrorEvent(this, args);  
                }              
            }
        }

        /// <summary>
        /// Runs on the worker when setErrorEvent fires. It kills the winmm timer so no more ticks
        /// call SendNextCommandEx, waits 50 ms and then reports the error.
        /// </summary>
        private void OnlineMeasError()
        {
            if (this.timerId != 0)
            {
                timeKillEvent(this.timerId);                
            }

            this.timerId = 0;            
            Thread.Sleep(50);

            OnMeasErrorEvent();
        }

        /// <summary>
        /// Static because it is invoked by winmm. It calls SendNextCommandEx directly on the timer
        /// thread, bypassing the worker, and hands a failed request to the worker as an error.
        /// </summary>
        private static void TimerFunction(uint timerid, uint msg, IntPtr user, uint dw1, uint dw2)
        {
            var manager = OnlineDataManager.CurrentInstance;

            // The event is set only when the call returned false and error is set. An exception
            // inside SendNextCommandEx is reported there instead.
            if (!manager.SendNextCommandEx() && manager.error)
            {
                manager.setErrorEvent.Set();
            }
        }

        /// <summary>
        /// Re-arms the one-shot timer before signalling the worker, so ticks keep their spacing.
        /// When stopped or after an error, it does not re-arm, and it reports the error if one is
        /// set.
        /// </summary>
        private void OnlineDataTimer_Handler(Object sender, System.Timers.ElapsedEventArgs arg)
        {
            if (!this.forceStopped && !this.error)
            {
                this.onlineDataTimer.Enabled = false;
                this.onlineDataTimer.Interval = TIMER_MS;
                this.onlineDataTimer.Start();

                if (this.countTimeout == 0)
                {
                    // Logs a timestamp on ticks where the countdown has reached 0.
                    Console.WriteLine(DateTime.Now.ToString("ss:fff"));
                }

                this.sendCommandEvent.Set();
            }
            else
            {
                if (this.error)
                {
                    OnMeasErrorEvent();
                }
            }
        }

        /// <summary>
        /// Retrieves once and then clears the channel and parameter. IsLogging is released even
        /// when nothing was pending, so the next start request is accepted.
        /// </summary>
        private void LogTimer_Handler(Object sender, System.Timers.ElapsedEventArgs arg)
        {
            if (m_channel != 0 && !string.IsNullOrEmpty(m_parameter))
            {
                DataManager.CurrentInstance.RetrieveLogData(m_channel, m_parameter);
                m_channel = 0;
                m_parameter = "";
            }

            this.IsLogging = false;
        }

        /// <summary>
        /// Calibration counterpart of LogTimer_Handler, with the same clearing.
        /// </summary>
        private void CalTimer_Handler(Object sender, System.Timers.ElapsedEventArgs arg)
        {
            if (m_channel != 0 && !string.IsNullOrEmpty(m_parameter))
            {
                DataManager.CurrentInstance.RetrieveCalData(m_channel, m_parameter);
                m_channel = 0;
                m_parameter = "";
            }

            this.IsLogging = false;
        }

        /// <summary>
        /// Walks steps 0 to 4 starting from nextSwitchModeCmd, falls through any step whose flag is
        /// false and sends at most one command per call. Step 0 calls SetDisplayChannel with all
        /// channels; steps 1 to 4 call SetDisplayMode with setParameters[n-1] and setChannels[n-1].
        /// Reaching step 4 clears switchMode and resets the step to 0.
        /// </summary>
        private bool RunSwitchModeCommands()
        {
            bool status = true;

            this.waitingForResponse = true;

            try
            {
                if (this.nextSwitchModeCmd == 0)
                {
                    if (!flags[0])
                    {
                        this.nextSwitchModeCmd = 1;
                    }
                    else
                    {
                        status = DataManager.CurrentInstance.SetDisplayChannel(this.setChannels);

                        // A failed send clears waitingForResponse, so no response is awaited for
                        // it.
                        if (!status)
                        {
                            this.waitingForResponse = false;
                            Console.WriteLine("Response timeout");
                        }

                        return status;
                    }
                }

                if (nextSwitchModeCmd == 1)
                {
                    if (!flags[1])
                    {
                        this.nextSwitchModeCmd = 2;
                    }
                    else
                    {
                        status = DataManager.CurrentInstance.SetDisplayMode(this.setParameters[0], this.setChannels[0]);

                        if (!status)
                        {
                            this.waitingForResponse = false;
                            Console.WriteLine("Response timeout");
                        }

                        return status;
                    }
                }

                if (this.nextSwitchModeCmd == 2)
                {
                    if (!flags[2])
                    {
                        this.nextSwitchModeCmd = 3;
                    }
                    else
                    {
                        status = DataManager.CurrentInstance.SetDisplayMode(this.setParameters[1], this.setChannels[1]);

                        if (!status)
                        {
                            this.waitingForResponse = false;
                            Console.WriteLine("Response timeout");
                        }

                        return status;
                    }
                }

                if (this.nextSwitchModeCmd == 3)
                {
                    if (!flags[3])
                    {
                        this.nextSwitchModeCmd = 4;
                    }
                    else
                    {
                        status = DataManager.CurrentInstance.SetDisplayMode(this.setParameters[2], this.setChannels[2]);

                        if (!status)
                        {
                            this.waitingForResponse = false;
                            Console.WriteLine("Response timeout");
                        }

                        return status;
                    }
                }

                if (this.nextSwitchModeCmd == 4)
                {
                    if (!flags[4])
                    {
                        this.nextSwitchModeCmd = 0;
                    }
                    else
                    {
                        status = DataManager.CurrentInstance.SetDisplayMode(this.setParameters[3], this.setChannels[3]);

                        if (!status)
                        {
                            this.waitingForResponse = false;
                            Console.WriteLine("Response timeout");
                        }
                    }

                    this.switchMode = false;
                    this.nextSwitchModeCmd = 0;
                    return status;
                }                
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);

                if (exception.InnerException != null)
                {
                    Console.WriteLine(exception.InnerException.ToString());
                }

                Console.WriteLine(exception.StackTrace);

                   // Exceptions are logged and reported as a measurement error, and the method
                   // returns false.
                   OnMeasErrorEvent();
                status = false;
            }

            return status;

        }

        /// <summary>
        /// Called once per tick. The first block uses the time since now_MeasData to decide whether
        /// the measurement step is due. The second block sends the secondary request that nextCmd
        /// selects, at most one per qualifying tick. Any failure sets error and returns false, and
        /// the countdown steps on every call.
        /// </summary>
        private bool SendNextCommandEx()
        {
            bool status = true;            
            
            try
            {
                if (this.Time_Waiting == 0)
                {
                    now_MeasData = DateTime.Now;
                    now_MeasData_1 = DateTime.Now;
                    Time_Waiting = 1;
                }
                DateTime MeasCurrTime = DateTime.Now;                
                TimeSpan diff = MeasCurrTime - now_MeasData;
                // Seconds elapsed within the current hour of diff.
                int secs = diff.Minutes * 60 + diff.Seconds;

                /** C251 Rev **/
                int hrs = GlobalData.OnlineDataRateToUse / 3600;
                // mins holds the rate's seconds beyond whole hours: a rate of 90 gives hrs 0 and
                // mins 90, and 3700 gives hrs 1 and mins 100.
                int mins = GlobalData.OnlineDataRateToUse % 3600;

                // An exact whole-hour rate borrows an hour so the check falls in the last second
                // of the final hour, which an hour's seconds still reach. For example, 3600 gives
                // hrs=0 and mins=3599.
                if ((mins == 0) && (hrs > 0))
                {
                    hrs--;
                    mins = 3599;
                }

                // diff.Hours is the hours component only, so this matches when the elapsed time is
                // in the same hour bucket as the rate. mins is compared with secs.
                if (hrs == diff.Hours)
                {
                    // The first due check since the manager was created or since a
                    // system-information failure. It requests measurement at once and queues the
                    // data-format request next, with nextCmd 2.
                    if (nFirstTimeCounter == 0)
                    {
                        nFirstTimeCounter = 1;
                        now_MeasData = DateTime.Now;
                        now_MeasData_1 = DateTime.Now;

                        this.waitingForResponse = true;
                        this.respWaitCount = 0;
                        measErrorCode = ErrorEventArgs.ErrorCode.NONE;
                        this.nextCmd = 2;

                        // save live data in log table                        
                        if (GlobalData.EnableDataLogging)
                        {
                            // The measurement request is sent only when logging is enabled.
                            // Otherwise the branch only resets the clocks and queues the next
                            // secondary request.
                            if (!DataManager.CurrentInstance.RetrieveMeasurementData(true))
                            {
                                this.error = true;
                                this.waitingForResponse = false;
                                status = false;
                                this.nextCmd = 2;
                            }
                        }
                    }
                    else if ((secs == (mins - 1)) && (diff.Milliseconds > 850))
                    {
                        now_MeasData = DateTime.Now;
                        now_MeasData_1 = DateTime.Now;

                        this.waitingForResponse = true;
                        this.respWaitCount = 0;
                        measErrorCode = ErrorEventArgs.ErrorCode.NONE;
                        this.nextCmd = 1;

                        // save live data in log table                        
                        if (GlobalData.EnableDataLogging)
                        {
                            if (!DataManager.CurrentInstance.RetrieveMeasurementData(true))
                            {
                                this.error = true;
                                this.waitingForResponse = false;
                                status = false;
                                this.nextCmd = 0;
                            }
                        }
                    }
                    else if (secs >= mins)
                    {
                        now_MeasData = DateTime.Now;
                        now_MeasData_1 = DateTime.Now;

                        this.waitingForResponse = true;
                        this.respWaitCount = 0;
                        measErrorCode = ErrorEventArgs.ErrorCode.NONE;
                        this.nextCmd = 1;

                        // save live data in log table                        
                        if (GlobalData.EnableDataLogging)
                        {
                            if (!DataManager.CurrentInstance.RetrieveMeasurementData(true))
                            {
                                this.error = true;
                                this.waitingForResponse = false;
                                status = false;
                                this.nextCmd = 0;
                            }
                        }
                    }
                }

                // Milliseconds is only the 0 to 999 component, so this passes when the fractional
                // part of the time since now_MeasData_1 exceeds 400 ms, for example 0.6 s.
                // Secondary requests also pause once secs reaches mins - 1.
                TimeSpan diffCmd_1 = MeasCurrTime - now_MeasData_1;
                if ((secs < (mins - 1)) && (diffCmd_1.Milliseconds > 400))
                {
                    now_MeasData_1 = DateTime.Now;

                    // The chain after a measurement: 2 sends the data format and moves to 1, 1
                    // sends the current-mode query and moves to 0, and 0 repeats the
                    // system-information request.
                    if (this.nextCmd == 1)
                    {
                        this.waitingForResponse = true;
                        this.nextCmd = 0;
                        this.respWaitCount = 0;
                        measErrorCode = ErrorEventArgs.ErrorCode.NONE;

                        if (!DataManager.CurrentInstance.GetDeviceCurrentMode(true))
                        {
                            this.error = true;
                            this.waitingForResponse = false;
                            status = false;
                        }
                    }
                    else if (this.nextCmd == 2)
                    {
                        this.waitingForResponse = true;
                        this.nextCmd = 1;
                        this.respWaitCount = 0;
                        measErrorCode = ErrorEventArgs.ErrorCode.NONE;

                        if (!DataManager.CurrentInstance.SetDeviceRespDataFormat(true))
                        {
                            this.error = true;
                            this.waitingForResponse = false;
                            status = false;
                        }
                    }
                    else if (this.nextCmd == 0)
                    {
                        this.waitingForResponse = true;
                        this.nextCmd = 0;
                        this.respWaitCount = 0;
                        measErrorCode = ErrorEventArgs.ErrorCode.NONE;

                        // On failure the error code becomes DATA_NOT_AVAILABLE_ERROR, and
                        // nFirstTimeCounter is cleared so that the next matching tick requests
                        // measurement at once.
                        if (!DataManager.CurrentInstance.RetrieveSystemInformation(true))
                        {
                            measErrorCode = ErrorEventArgs.ErrorCode.DATA_NOT_AVAILABLE_ERROR;
                            nFirstTimeCounter = 0;
                            this.error = true;
                            this.waitingForResponse = false;
                            status = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);

                if (exception.InnerException != null)
                {
                    Console.WriteLine(exception.InnerException.ToString());
                }

                Console.WriteLine(exception.StackTrace);

                OnMeasErrorEvent();
                status = false;
            }

            // The countdown runs from COUNTER_TIMEOUT down to 0 and wraps when it falls below 0.
            // With 15, each cycle takes 16 calls, from 15 through 0, and then it returns to 15
            // after reaching -1.
            this.countTimeout--;

            if (this.countTimeout < 0)
            {
                this.countTimeout = this.COUNTER_TIMEOUT;
            }
            return status;
        }

        /// <summary>
        /// Sequential variant: -1 sets remote mode, 0 asks for the current mode, 1 sets the data
        /// format, and 2 fetches measurement only on the call where countTimeout is 0, then returns
        /// to 0. A failed remote-mode send leaves nextCmd at -1, and any other failure resets it to
        /// 0.
        /// </summary>
        private bool SendNextCommand()
        {
            bool status = true;

            try
            {
                if (this.nextCmd == -1)
                {
                    this.waitingForResponse = true;
                    this.nextCmd = 0;
                    this.respWaitCount = RESP_WAIT_COUNT;

                    if (!DataManager.CurrentInstance.SetDeviceRemoteMode(true))
                    {
                        this.waitingForResponse = false;
                        status = false;
                        this.nextCmd = -1;
                        Console.WriteLine("Response timeout");
                    }
                }
                else if (this.nextCmd == 0)
                {
                    this.waitingForResponse = true;
                    this.nextCmd = 1;
                    this.respWaitCount = RESP_WAIT_COUNT;

                    if (!DataManager.CurrentInstance.GetDeviceCurrentMode(true))
                    {
                        this.waitingForResponse = false;
                        status = false;
                        this.nextCmd = 0;
                        Console.WriteLine("Response timeout");
                    }
                }
                else if (this.nextCmd == 1)
                {
                    this.waitingForResponse = true;
                    this.nextCmd = 2;
                    this.respWaitCount = RESP_WAIT_COUNT;

                    if (!DataManager.CurrentInstance.SetDeviceRespDataFormat(true))
                    {
                        this.waitingForResponse = false;
                        status = false;
                        this.nextCmd = 0;
                        Console.WriteLine("Response timeout");
                    }
                }
                else if ((this.nextCmd == 2) && (this.countTimeout == 0))
                {
                    this.waitingForResponse = true;
                    this.nextCmd = 0;
                    this.respWaitCount = RESP_WAIT_COUNT;
                    Console.WriteLine(DateTime.Now.ToLongTimeString());

                    if (!DataManager.CurrentInstance.RetrieveMeasurementData(true))
                    {
                        this.waitingForResponse = false;
                        status = false;
                        this.nextCmd = 0;
                        Console.WriteLine("Response timeout");
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);

                if (exception.InnerException != null)
                {
                    Console.WriteLine(exception.InnerException.ToString());
                }

                Console.WriteLine(exception.StackTrace);

                OnMeasErrorEvent();
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Clears waitingForResponse for every subscribed response id. The log and calibration ids
        /// fall through with no effect here.
        /// </summary>
        public override void Callback(int respId, IResponseData responseData)
        {
            switch (respId)
            {
                case RespId.RESP_232_SYS_SETTINGS:
                case RespId.RESP_233_DISPLAY_MODE:
                case RespId.RESP_234_MEAS_PARAMETER_PH:
                case RespId.RESP_235_MEAS_PRESSUREUNIT_PH:
                case RespId.RESP_236_MEAS_PARAMETER_MV:
                case RespId.RESP_237_MEAS_PRESSUREUNIT_MV:
                case RespId.RESP_238_MEAS_PARAMETER_ION:
                case RespId.RESP_239_MEAS_PRESSUREUNIT_ION:
                case RespId.RESP_240_MEAS_PARAMETER_DO:
                case RespId.RESP_241_MEAS_PRESSUREUNIT_DO:
                case RespId.RESP_242_MEAS_PARAMETER_BOD:
                case RespId.RESP_243_MEAS_PRESSUREUNIT_BOD:
                case RespId.RESP_244_MEAS_PARAMETER_OUR:
                case RespId.RESP_245_MEAS_PRESSUREUNIT_OUR:
                case RespId.RESP_246_MEAS_PARAMETER_SOUR:
                case RespId.RESP_247_MEAS_PRESSUREUNIT_SOUR:
                case RespId.RESP_265_DISPLAY_MEASCHAN:
                    this.waitingForResponse = false;
                    break;

                case RespId.RESP_248_MEAS_DATA:
                    this.waitingForResponse = false;
                    break;

                case RespId.RESP_249_METER_MODE:
                    this.waitingForResponse = false;
                    break;

                case RespId.RESP_250_RESP_DATA_FORMAT:
                    this.waitingForResponse = false;
                    break;

                case RespId.RESP_251_CAL_LOG_LIST_DATA_PH:
                case RespId.RESP_252_CAL_LOG_LIST_DATA_MV:
                case RespId.RESP_253_CAL_LOG_LIST_DATA_ION:
                case RespId.RESP_254_CAL_LOG_LIST_DATA_DO:
                case RespId.RESP_255_CAL_LOG_LIST_DATA_OUR:
                case RespId.RESP_256_CAL_LOG_LIST_DATA_SOUR:
                case RespId.RESP_257_CAL_LOG_DATA_PH:
                case RespId.RESP_258_CAL_LOG_DATA_MV:
                case RespId.RESP_259_CAL_LOG_DATA_ION:
                case RespId.RESP_260_CAL_LOG_DATA_DO:
                case RespId.RESP_261_CAL_LOG_DATA_OUR:
                case RespId.RESP_262_CAL_LOG_DATA_SOUR:
                case RespId.RESP_263_OPERATION_LOG_DATA:
                case RespId.RESP_264_ERROR_LOG_DATA:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Passes the adjustment on to OnlineUpdateAdjust. Starting polling or changing the rate
        /// resets it to 0.
        /// </summary>
        public void SetUpdateRateAdjustment(int secs)
        {
            this.measUpdateAdjust.SetSecsToAdjust(secs);
        }
    }
}
