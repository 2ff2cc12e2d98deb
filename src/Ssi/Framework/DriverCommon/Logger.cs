using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Named logger of a driver. Lines go to System.Diagnostics.Trace (add a TraceListener to see
    /// them); the static Level decides which kinds are written. Debug, traffic and trace lines
    /// need Level Verbose, Info lines Information, errors Error.
    /// </summary>
    public class Logger
    {
        private const int MaxTrafficBytes = 4096;

        public Logger(string name)
        {
            Name = string.IsNullOrEmpty(name) ? "Ssi" : name;
        }

        /// <summary>
        /// Which kinds of lines are written, for all loggers. Default: warnings and errors.
        /// </summary>
        public static SourceLevels Level { get; set; } = SourceLevels.Warning;

        /// <summary>
        /// The logger's name, written in every line.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// "File.Method" of the caller, or of the given method name: Logger.GetMethodName() in
        /// SXSeriesSensor.DoConnect gives "SXSeriesSensor.DoConnect".
        /// </summary>
        public static string GetMethodName([CallerMemberName] string methodName = "", [CallerFilePath] string callerFilePath = "")
        {
            string file = string.Empty;
            if (!string.IsNullOrEmpty(callerFilePath))
            {
                // The path comes from the build machine and may use either separator.
                int cut = Math.Max(callerFilePath.LastIndexOf('/'), callerFilePath.LastIndexOf('\\'));
                file = Path.GetFileNameWithoutExtension(callerFilePath.Substring(cut + 1));
            }
            return string.IsNullOrEmpty(file) ? methodName : file + "." + methodName;
        }

        /// <summary>
        /// True when debug output (debug, traffic and trace lines) is written.
        /// </summary>
        public bool Enabled()
        {
            return IsEnabled(TraceEventType.Verbose);
        }

        public void Debug(string tag, string format, params object[] args)
        {
            Write(TraceEventType.Verbose, tag, Format(format, args));
        }

        public void Info(string tag, string format, params object[] args)
        {
            Write(TraceEventType.Information, tag, Format(format, args));
        }

        public void Error(string tag, string format, params object[] args)
        {
            Write(TraceEventType.Error, tag, Format(format, args));
        }

        /// <summary>
        /// Writes an error line with the message, followed by the exception (type, message, stack).
        /// </summary>
        public void Error(string tag, Exception exception, string format, params object[] args)
        {
            if (!IsEnabled(TraceEventType.Error))
            {
                return;
            }
            string message = Format(format, args);
            if (exception != null)
            {
                message = string.IsNullOrEmpty(message) ? exception.ToString() : message + Environment.NewLine + exception;
            }
            Write(TraceEventType.Error, tag, message);
        }

        /// <summary>
        /// Writes the first length bytes of a protocol buffer in hex; outgoing tells the direction
        /// (true: sent to the instrument).
        /// </summary>
        public void Traffic(string tag, byte[] buffer, int length, bool outgoing)
        {
            if (!Enabled() || buffer == null)
            {
                return;
            }
            int count = Math.Max(0, Math.Min(Math.Min(length, buffer.Length), MaxTrafficBytes));
            var text = new StringBuilder(count * 3 + 16);
            text.Append(outgoing ? "-> " : "<- ");
            text.Append(count.ToString(CultureInfo.InvariantCulture)).Append(':');
            for (int i = 0; i < count; i++)
            {
                text.Append(' ').Append(buffer[i].ToString("X2", CultureInfo.InvariantCulture));
            }
            Write(TraceEventType.Verbose, tag, text.ToString());
        }

        /// <summary>
        /// Formats like string.Format; a format that does not match its arguments is written as
        /// the text followed by the arguments instead of failing.
        /// </summary>
        internal static string Format(string format, object[] args)
        {
            format = format ?? string.Empty;
            if (args == null || args.Length == 0)
            {
                return format;
            }
            try
            {
                return string.Format(CultureInfo.InvariantCulture, format, args);
            }
            catch (FormatException)
            {
                var text = new StringBuilder(format);
                foreach (object arg in args)
                {
                    text.Append(' ').Append(arg);
                }
                return text.ToString();
            }
        }

        private static bool IsEnabled(TraceEventType type)
        {
            return ((int)Level & (int)type) != 0;
        }

        private void Write(TraceEventType type, string tag, string message)
        {
            if (!IsEnabled(type))
            {
                return;
            }
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2} [{3}] {4}",
                DateTime.Now, Name, type, tag, message));
        }
    }
}
