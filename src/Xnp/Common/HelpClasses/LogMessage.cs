namespace Brimeto.Xnp.Common.HelpClasses
{
    /// <summary>
    /// A line of a log or status display and the format it is shown in.
    /// </summary>
    internal class LogMessage
    {
        public LogMessage(string text, LogFormat format)
        {
            Text = text;
            Format = format;
        }

        public string Text { get; private set; }

        public LogFormat Format { get; private set; }
    }
}
