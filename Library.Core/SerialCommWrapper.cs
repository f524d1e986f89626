/*
 * Declares exports of a native library named SerialComm so managed code can drive a serial port
 * through it. Setters push the port name, baud rate, framing, buffer sizes and write timeout, and
 * OpenX and CloseX open and close the port. WriteX sends bytes, while BytesToRead and ReadByte
 * fetch incoming data. Every member is static extern, so this class holds no state of its own.
 */
using System;
using System.Runtime.InteropServices; //need this component to implement unvanaged c# code

namespace Library.Core
{
    class SerialCommWrapper
    {
        //list the functions we'll need
        [DllImport("SerialComm", EntryPoint = "IsOpen")]
        public static extern bool IsOpen();

        /// <summary>
        /// IsOpen and CloseX give no CallingConvention, so they use the DllImport default, Winapi;
        /// bool results are marshalled as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("SerialComm", EntryPoint = "CloseX")]
        public static extern bool CloseX();

        //properties
        [DllImport("SerialComm", EntryPoint = "BaudRate", CallingConvention = CallingConvention.StdCall)]
        public static extern void BaudRate([In, MarshalAs(UnmanagedType.U4)] int baud);

        /// <summary>
        /// Numeric settings are marshalled as unsigned 32-bit values, so a negative int arrives as
        /// a large unsigned number.
        /// </summary>
        [DllImport("SerialComm", EntryPoint = "DataBits", CallingConvention = CallingConvention.StdCall)]
        public static extern void DataBits([In, MarshalAs(UnmanagedType.U4)] int dataBits);

        [DllImport("SerialComm", EntryPoint = "StopBits", CallingConvention = CallingConvention.StdCall)]
        public static extern void StopBits([In, MarshalAs(UnmanagedType.U4)] int stopBits);

        [DllImport("SerialComm", EntryPoint = "Parity", CallingConvention = CallingConvention.StdCall)]
        public static extern void Parity([In, MarshalAs(UnmanagedType.U4)] int parity);

        /// <summary>
        /// Passed as a pointer to a null-terminated UTF-16 string.
        /// </summary>
        [DllImport("SerialComm", EntryPoint = "PortName", CallingConvention = CallingConvention.StdCall)]
        public static extern void PortName([In, MarshalAs(UnmanagedType.LPWStr)] string portName);

        [DllImport("SerialComm", EntryPoint = "WriteBufferSize", CallingConvention = CallingConvention.StdCall)]
        public static extern void WriteBufferSize([In, MarshalAs(UnmanagedType.U4)] int bufferSize);

        [DllImport("SerialComm", EntryPoint = "ReadBufferSize", CallingConvention = CallingConvention.StdCall)]
        public static extern void ReadBufferSize([In, MarshalAs(UnmanagedType.U4)] int bufferSize);

        [DllImport("SerialComm", EntryPoint = "WriteTimeout", CallingConvention = CallingConvention.StdCall)]
        public static extern void WriteTimeout([In, MarshalAs(UnmanagedType.U4)] int timeout);

        //methods
        [DllImport("SerialComm", EntryPoint = "OpenX", CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenX();

        /// <summary>
        /// The char is marshalled as one byte, so only its low eight bits reach the native side.
        /// </summary>
        [DllImport("SerialComm", EntryPoint = "NewLine", CallingConvention = CallingConvention.StdCall)]
        public static extern void NewLine([In, MarshalAs(UnmanagedType.U1)] char newLine);

        /// <summary>
        /// buf is a raw pointer, so the caller must keep the memory fixed for the whole call, for
        /// example by pinning it or allocating it with Marshal.AllocHGlobal.
        /// </summary>
        [DllImport("SerialComm", EntryPoint = "WriteX", CallingConvention = CallingConvention.StdCall)]
        public static extern void WriteX(IntPtr buf, [In, MarshalAs(UnmanagedType.U4)] int offset, [In, MarshalAs(UnmanagedType.U4)] int length);

        [DllImport("SerialComm", EntryPoint = "BytesToRead", CallingConvention = CallingConvention.StdCall)]
        public static extern int BytesToRead();

        /// <summary>
        /// Reads into caller-owned memory given as a pointer and a length, returning the native
        /// side's bool.
        /// </summary>
        [DllImport("SerialComm", EntryPoint = "ReadByte", CallingConvention = CallingConvention.StdCall)]
        public static extern bool ReadByte(IntPtr buf, [In, MarshalAs(UnmanagedType.U4)] int length);
    }
}
