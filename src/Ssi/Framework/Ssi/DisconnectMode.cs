namespace Brimeto.Ssi
{
    /// <summary>
    /// How a sensor is disconnected. Two vocabularies are in use; names that mean the same thing
    /// share one value: Shutdown = KeepNothing (the instrument powers off), Close = Safe =
    /// KeepPower (the instrument stays on, the link is closed), Local = KeepPowerAndCom (only the
    /// local session ends, the instrument keeps power and its communication).
    /// </summary>
    public enum DisconnectMode
    {
        /// <summary>
        /// The instrument is shut down.
        /// </summary>
        KeepNothing = 0,

        /// <summary>
        /// The instrument keeps its power; the communication link is closed.
        /// </summary>
        KeepPower = 1,

        /// <summary>
        /// The instrument keeps power and communication; only this session is closed.
        /// </summary>
        KeepPowerAndCom = 2,

        /// <summary>
        /// The link is dropped at once, without talking to the instrument.
        /// </summary>
        ForceImmediately = 3,

        /// <summary>
        /// Wireless changes are applied and the session is kept for a later reconnect.
        /// </summary>
        Restart = 4,

        /// <summary>
        /// Alias of KeepNothing.
        /// </summary>
        Shutdown = KeepNothing,

        /// <summary>
        /// Alias of KeepPower.
        /// </summary>
        Close = KeepPower,

        /// <summary>
        /// Alias of KeepPower: the clean-up disconnect used after a failed connect.
        /// </summary>
        Safe = KeepPower,

        /// <summary>
        /// Alias of KeepPowerAndCom: the default disconnect.
        /// </summary>
        Local = KeepPowerAndCom,
    }
}
