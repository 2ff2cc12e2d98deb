namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    /// <summary>
    /// White balance of a camera.
    /// </summary>
    public enum WhiteBalanceType
    {
        /// <summary>The camera adjusts the white balance itself.</summary>
        Auto = 0,

        /// <summary>Preset for daylight.</summary>
        Daylight = 1,

        /// <summary>Preset for incandescent light.</summary>
        Incandescent = 2,

        /// <summary>Preset for an overcast sky.</summary>
        Cloudy = 3,

        /// <summary>The white balance used is not known.</summary>
        Unknown = 4,

        /// <summary>No white balance applies (e.g. panorama images, which the instrument balances itself).</summary>
        NoUse = 5,
    }
}
