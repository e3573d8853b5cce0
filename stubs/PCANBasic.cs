// STAND-IN for the PEAK PCAN-Basic driver (PCANBasic.dll and its PCAN USB adapter), a device that
// cannot be had here. It is a virtual CAN channel through two text files named by environment
// variables, one frame a line in hex, "ID DLC B0 B1 ...": an 8-digit ID is an extended frame, a
// shorter one a standard frame.
//   PCAN_STANDIN_RX: frames for the program to receive; lines appended while it runs are received
//                    in order, as `tail -f` follows a file.
//   PCAN_STANDIN_TX: every frame the program writes is appended here at once.
// With a variable unset nothing is received, writes go nowhere, and the calls still answer OK.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Peak.Can.Basic
{
    [Flags]
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_BUSLIGHT = 0x00004,
        PCAN_ERROR_BUSHEAVY = 0x00008,
        PCAN_ERROR_BUSOFF = 0x00010,
        PCAN_ERROR_QRCVEMPTY = 0x00020,
        PCAN_ERROR_UNKNOWN = 0x10000
    }

    public enum TPCANParameter : byte
    {
        PCAN_RECEIVE_EVENT = 0x03
    }

    public static class PCANBasic
    {
        static readonly object sync = new object();
        static readonly Queue<TPCANMsg> received = new Queue<TPCANMsg>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static long rxPosition;
        static string pendingLine = "";
        static AutoResetEvent receiveEvent;
        static Thread watcher;

        static string RxFile { get { return Environment.GetEnvironmentVariable("PCAN_STANDIN_RX"); } }
        static string TxFile { get { return Environment.GetEnvironmentVariable("PCAN_STANDIN_TX"); } }

        public static TPCANStatus Initialize(ushort channel, TPCANBaudrate baudrate, TPCANType hwType, uint ioPort, ushort interrupt)
        {
            lock (sync)
            {
                rxPosition = 0;
                pendingLine = "";
                received.Clear();
                if (watcher == null)
                {
                    watcher = new Thread(WatchRxFile) { IsBackground = true, Name = "PCAN stand-in RX" };
                    // Every argument is ignored and OK is always returned; the real PCAN-Basic
                    // Initialize checks the channel and hardware and can fail. The first call also
                    // starts the watcher thread, which then runs for the life of the process.
                    watcher.Start();
                }
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Uninitialize(ushort channel)
        {
            lock (sync)
                received.Clear();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>Empties the frames received but not yet read.</summary>
        public static TPCANStatus Reset(ushort channel)
        {
            lock (sync)
            {
                PollRxFile();
                received.Clear();
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Only PCAN_RECEIVE_EVENT is acted on. Any other parameter is ignored and still answers
        /// OK, whereas the real driver stores it.
        /// </summary>
        public static TPCANStatus SetValue(ushort channel, TPCANParameter parameter, ref UInt64 value, UInt32 length)
        {
            if (parameter == TPCANParameter.PCAN_RECEIVE_EVENT)
            {
                var e = new AutoResetEvent(false);
                e.SafeWaitHandle = new SafeWaitHandle(new IntPtr((long)value), false);
                lock (sync)
                    receiveEvent = e;
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Read(ushort channel, out TPCANMsg message)
        {
            TPCANTimestamp timestamp;
            return Read(channel, out message, out timestamp);
        }

        public static TPCANStatus Read(ushort channel, out TPCANMsg message, out TPCANTimestamp timestamp)
        {
            message = new TPCANMsg { DATA = new byte[8] };
            long micros = clock.ElapsedTicks * 1000000L / Stopwatch.Frequency;
            // The timestamp is the time of this call, counted from when the stub was loaded. The
            // real driver reports the time the frame was received.
            timestamp = new TPCANTimestamp { millis = (uint)(micros / 1000), micros = (ushort)(micros % 1000) };
            lock (sync)
            {
                PollRxFile();
                if (received.Count == 0)
                    return TPCANStatus.PCAN_ERROR_QRCVEMPTY;
                message = received.Dequeue();
            }
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Write(ushort channel, ref TPCANMsg message)
        {
            string tx = TxFile;
            if (string.IsNullOrEmpty(tx))
                return TPCANStatus.PCAN_ERROR_OK;
            bool extended = (message.MSGTYPE & TPCANMessageType.PCAN_MESSAGE_EXTENDED) != 0;
            var line = new StringBuilder(message.ID.ToString(extended ? "X8" : "X3"));
            line.Append(' ').Append(message.LEN);
            for (int i = 0; i < message.LEN && message.DATA != null && i < message.DATA.Length; i++)
                line.Append(' ').Append(message.DATA[i].ToString("X2"));
            byte[] bytes = Encoding.ASCII.GetBytes(line.ToString() + "\n");
            lock (sync)
                using (var stream = new FileStream(tx, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete))
                    stream.Write(bytes, 0, bytes.Length);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus GetErrorText(TPCANStatus error, ushort language, StringBuilder buffer)
        {
            buffer.Length = 0;
            // This gives the enum name and ignores language, unlike the real driver, which gives
            // its own descriptive text.
            buffer.Append(error == TPCANStatus.PCAN_ERROR_OK ? "No error" : error.ToString());
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>Signals the receive event while frames wait to be read.</summary>
        static void WatchRxFile()
        {
            while (true)
            {
                AutoResetEvent e;
                lock (sync)
                {
                    PollRxFile();
                    e = received.Count > 0 ? receiveEvent : null;
                }
                if (e != null)
                    e.Set();
                Thread.Sleep(e != null ? 20 : 5);
            }
        }

        /// <summary>Moves the whole lines appended to the RX file since the last poll into the queue.</summary>
        static void PollRxFile()
        {
            string rx = RxFile;
            if (string.IsNullOrEmpty(rx) || !File.Exists(rx))
                return;
            string text;
            using (var stream = new FileStream(rx, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                if (stream.Length < rxPosition)
                {
                    rxPosition = 0;
                    pendingLine = "";
                }
                stream.Seek(rxPosition, SeekOrigin.Begin);
                var bytes = new byte[stream.Length - rxPosition];
                int read = stream.Read(bytes, 0, bytes.Length);
                rxPosition += read;
                text = pendingLine + Encoding.ASCII.GetString(bytes, 0, read);
            }
            int end = text.LastIndexOf('\n');
            pendingLine = text.Substring(end + 1);
            if (end < 0)
                return;
            foreach (string line in text.Substring(0, end).Split('\n'))
            {
                string[] fields = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 2)
                    continue;
                var message = new TPCANMsg { DATA = new byte[8] };
                message.ID = uint.Parse(fields[0], NumberStyles.HexNumber);
                message.MSGTYPE = fields[0].Length == 8 ? TPCANMessageType.PCAN_MESSAGE_EXTENDED : TPCANMessageType.PCAN_MESSAGE_STANDARD;
                message.LEN = byte.Parse(fields[1]);
                for (int i = 0; i < message.LEN && i < 8 && i + 2 < fields.Length; i++)
                    message.DATA[i] = byte.Parse(fields[i + 2], NumberStyles.HexNumber);
                received.Enqueue(message);
            }
        }
    }
}
