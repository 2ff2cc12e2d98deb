namespace Brimeto.Ssi.Interfaces.Vision.Focus
{
    /// <summary>
    /// How a camera's focus is driven.
    /// </summary>
    public enum FocusMode
    {
        /// <summary>The focus moves only on request (stepper position or distance).</summary>
        Manual = 0,

        /// <summary>The instrument focuses automatically.</summary>
        Auto = 1,

        /// <summary>The instrument refocuses continuously while the distance changes.</summary>
        Continuous = 2,
    }
}
