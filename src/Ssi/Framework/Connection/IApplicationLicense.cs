namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// The licence an application holds. A driver asks it whether the feature the driver is sold
    /// under (its LicenseName) is licensed before it can be created; see DriverBase.
    /// </summary>
    public interface IApplicationLicense
    {
        /// <summary>
        /// True when the licence grants the named feature.
        /// </summary>
        bool IsFeatureLicensed(string featureName);
    }
}
