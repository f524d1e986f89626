/*
 * Polls for a connected meter on a one-second timer and reports when one appears or goes away. The
 * timer handler sends a system-information request through DataManager, and the reply comes back
 * through Callback, which is registered for SysResponseData.SYS_RESPONSE_ID. The two share
 * waitingForResponse and countTimeout to pace requests and detect a missing reply, and both update
 * GlobalData.SessionData.DeviceInfo and GlobalData.MeterInfo before raising MeterDetectedEvent or
 * MeterDisconnectedEvent. Start begins polling and Stop ends it; until then the handler re-arms
 * the timer after each tick.
 */
using System;
using System.Timers;

namespace Library.Core
{
    public class DeviceManager : ISubscriber
    {
        /// <summary>
        /// Created on the first read of CurrentInstance and reused after that.
        /// </summary>
        private static DeviceManager singletonObject;
        private Timer deviceTimer;
        /// <summary>
        /// Meter from the latest reply; each new reply is compared against it to decide whether a
        /// detection event is needed.
        /// </summary>
        private DeviceData currentlyConnectedMeter;
        /// <summary>
        /// Meter that was connected when Start ran; it keeps a later missing reply counted as a
        /// disconnect even though currentlyConnectedMeter was cleared.
        /// </summary>
        private DeviceData wasAConnectedMeter;
        /// <summary>
        /// Set when a request is sent, cleared by Callback or by the timeout branch.
        /// </summary>
        private bool waitingForResponse;
        private bool forceStopped;
        /// <summary>
        /// Tick counter for pacing; -1 means the next idle tick sends a request.
        /// </summary>
        private int countTimeout = -1;

        public event EventHandler MeterDetectedEvent;

        public event EventHandler<ErrorEventArgs> MeterDisconnectedEvent;

        private DeviceManager()
        {
            // System replies arrive in Callback.
            SubscribeFor(SysResponseData.SYS_RESPONSE_ID);

            deviceTimer = new Timer(1000); // 1 second
            // One-shot, so ticks do not overlap; the handler restarts the timer itself when it
            // finishes.
            deviceTimer.AutoReset = false;
            deviceTimer.Elapsed += new ElapsedEventHandler(DeviceTimer_Handler);
        }

        public static DeviceManager CurrentInstance
        {
            get
            {
                if (singletonObject == null)
                {
                    singletonObject = new DeviceManager();
                }

                return singletonObject;
            }
        }

        private void OnMeterDetectedEvent()
        {
            if (this.MeterDetectedEvent != null)
            {
                this.MeterDetectedEvent(this, EventArgs.Empty);
            }
        }

        private void OnMeterDisconnectedEvent()
        {
            if (this.MeterDisconnectedEvent != null)
            {
                ErrorEventArgs args = new ErrorEventArgs();
                args.Error = ErrorEventArgs.ErrorCode.METER_DISCONNECTED;
                this.MeterDisconnectedEvent(this, args);
            }
        }

        private void StartDeviceTimer(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }
        /// <summary>
        /// Handles the timer signal fro device timer based on the protocol.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void DeviceTimer_Handler(object sender, ElapsedEventArgs arg)
        {
            // Traced from countTimeout -1: a tick sends a request and sets it to 1; if the reply
            // lands before the next tick, the next two ticks count 1 to 0 to -1 and the fourth
            // sends again, so a request goes out every three seconds.
            if (waitingForResponse == false)
            {
                if (countTimeout < 0)
                {
                    countTimeout = 1;
                    waitingForResponse = true;

                    try
                    {
                        if (DataManager.CurrentInstance.RetrieveSystemInformation(true) == false)
                        {
                            Console.WriteLine("Device Manager: Response timeout");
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

                        // A failed send resets the state so the request is retried two ticks
                        // later, and a recorded meter is treated as disconnected.
                        countTimeout = 0;
                        waitingForResponse = false;

                        if (currentlyConnectedMeter != null)
                        {
                            currentlyConnectedMeter = null;
                            wasAConnectedMeter = null;
                            if (GlobalData.SessionData != null)
                            {
                                GlobalData.SessionData.DeviceInfo = string.Empty;
                            }
                            GlobalData.MeterInfo = null;
                            OnMeterDisconnectedEvent();
                        }
                    }
                }
                else
                {
                    countTimeout--;
                }
            }
            else if (countTimeout == 0)
            {
                // no response in time
                countTimeout = 0;
                // Reached on the second tick after a request that got no reply, since 1 counts
                // down to 0 first; countTimeout stays 0, so the next tick takes it to -1 and the
                // one after retries.
                waitingForResponse = false;

                if (currentlyConnectedMeter != null || wasAConnectedMeter != null)
                {
                    currentlyConnectedMeter = null;
                    wasAConnectedMeter = null;
                    if (GlobalData.SessionData != null)
                    {
                        GlobalData.SessionData.DeviceInfo = string.Empty;
                    }
                    GlobalData.MeterInfo = null;
                    OnMeterDisconnectedEvent();
                }
            }
            else
            {
                countTimeout--;
            }

            // Stop sets forceStopped, so a tick already running when Stop was called does not
            // re-arm the timer.
            if (forceStopped == false)
            {
                deviceTimer.Start();
            }
            else
            {
                deviceTimer.Stop();
            }
        }

        public void Start(bool immediate)
        {
            if (true == immediate)
            {
                return;
            }
            // Moving the meter aside makes its next reply raise MeterDetectedEvent again, while no
            // reply still raises MeterDisconnectedEvent.
            wasAConnectedMeter = currentlyConnectedMeter;
            currentlyConnectedMeter = null;

            forceStopped = false;
            deviceTimer.Start();
        }

        public void Stop()
        {
            deviceTimer.Stop();
            forceStopped = true;
        }

        public bool IsDeviceConnected()
        {
            bool ret = false;

            // True only while DeviceInfo holds text, which Callback sets on detection and every
            // disconnect path resets to empty.
            if ((GlobalData.SessionData != null))
            {
                if ((GlobalData.SessionData.DeviceInfo != null) && (GlobalData.SessionData.DeviceInfo != string.Empty))
                {
                    ret = true;
                }
            }

            return ret;
        }

        public override void Callback(int respId, IResponseData responseData)
        {
            // A null reply stays null through the cast and is handled as no meter; a reply of
            // another type would throw InvalidCastException.
            SysResponseData sysInfoData = (SysResponseData)responseData;
            waitingForResponse = false;

            if (sysInfoData != null)
            {
                DeviceData deviceData = new DeviceData();
                deviceData.MeterModel = sysInfoData.m_strModel;
                deviceData.SerialNo = sysInfoData.m_strSerialNo;
                deviceData.SoftwareRevision = sysInfoData.m_strRevisionNo;
                deviceData.ReceivedData = sysInfoData.m_sessionData;

                // Repeated replies from the same meter change nothing, so MeterDetectedEvent fires
                // once per newly seen device.
                if (currentlyConnectedMeter == null ||
                    currentlyConnectedMeter.IsSameDevice(deviceData) == false)
                {
                    if (GlobalData.SessionData != null)
                    {
                        GlobalData.SessionData.DeviceInfo = deviceData.ReceivedData;
                    }

                    GlobalData.MeterInfo = deviceData;
                    currentlyConnectedMeter = deviceData;

                    // meter found!
                    OnMeterDetectedEvent();
                }
            }
            else
            {
                // if there was a device earlier and now there is none, then generate
                // a disconnect error; a meter present before Start counts too
                if (currentlyConnectedMeter != null || wasAConnectedMeter != null)
                {
                    currentlyConnectedMeter = null;
                    wasAConnectedMeter = null;

                    if (GlobalData.SessionData != null)
                    {
                        GlobalData.SessionData.DeviceInfo = string.Empty;
                    }
                    GlobalData.MeterInfo = null;
                    OnMeterDisconnectedEvent();
                }
            }
        }
    }
}
