namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Identifies a camera of the instrument.
    /// </summary>
    /// <remarks>
    /// The SSI API names each camera in several vocabularies: by its role (<see cref="TeleCamera"/>,
    /// <see cref="OverviewCamera"/> …), by where it looks (<see cref="FaceTele"/>,
    /// <see cref="FootPrint"/> …) and, for calibrations, by its optical type
    /// (<see cref="EyepieceOverview"/>, <see cref="Wideangle"/> …). Names that denote the same camera
    /// share one value, so they compare equal and may be used interchangeably; a switch must use one
    /// name per camera.
    /// <list type="table">
    /// <item><term><see cref="BundledCamera"/></term><description>virtual camera combining the telescope cameras
    /// (<see cref="FaceTele"/>).</description></item>
    /// <item><term><see cref="TeleCamera"/></term><description>narrow-angle camera in the telescope, the
    /// focusable one (<see cref="FaceTeleLowZoom"/>, <see cref="Tele"/>, <see cref="Target"/>,
    /// <see cref="OffAxis"/>, <see cref="Telephoto"/>, <see cref="VerticalCamera"/>).</description></item>
    /// <item><term><see cref="MeasureCamera"/></term><description>wide-angle eccentric camera
    /// (<see cref="FaceMeasuringOverview"/>, <see cref="HorizontalCamera"/>,
    /// <see cref="SidesightRight"/>).</description></item>
    /// <item><term><see cref="OverviewCamera"/></term><description>medium-angle overview camera
    /// (<see cref="FaceWideAngle"/>, <see cref="EyepieceOverview"/>, <see cref="Wideangle"/>).</description></item>
    /// <item><term><see cref="PlummetCamera"/></term><description>camera looking down the standing axis
    /// (<see cref="FootPrint"/>, <see cref="ZoomableOverview"/>, <see cref="Coaxial"/>).</description></item>
    /// <item><term><see cref="BundledLaserCamera"/></term><description>virtual camera used while the laser
    /// pointer is on (<see cref="FootPrintAndTeleLaserPointer"/>).</description></item>
    /// </list>
    /// </remarks>
    public enum CameraInformation
    {
        /// <summary>Virtual camera bundling the telescope cameras.</summary>
        BundledCamera = 0,

        /// <summary>Same as <see cref="BundledCamera"/>.</summary>
        FaceTele = BundledCamera,

        /// <summary>Narrow-angle, focusable camera of the telescope.</summary>
        TeleCamera = 1,

        /// <summary>Same as <see cref="TeleCamera"/>.</summary>
        FaceTeleLowZoom = TeleCamera,

        /// <summary>Same as <see cref="TeleCamera"/>.</summary>
        Tele = TeleCamera,

        /// <summary>Same as <see cref="TeleCamera"/> (the camera aimed at the target).</summary>
        Target = TeleCamera,

        /// <summary>Same as <see cref="TeleCamera"/> (the focus camera beside the laser axis).</summary>
        OffAxis = TeleCamera,

        /// <summary>Same as <see cref="TeleCamera"/>.</summary>
        Telephoto = TeleCamera,

        /// <summary>Same as <see cref="TeleCamera"/>; calibrated at 50 m or more.</summary>
        VerticalCamera = TeleCamera,

        /// <summary>Wide-angle eccentric measuring camera.</summary>
        MeasureCamera = 2,

        /// <summary>Same as <see cref="MeasureCamera"/>.</summary>
        FaceMeasuringOverview = MeasureCamera,

        /// <summary>Same as <see cref="MeasureCamera"/>; calibrated at 20 m or more.</summary>
        HorizontalCamera = MeasureCamera,

        /// <summary>Same as <see cref="MeasureCamera"/>.</summary>
        SidesightRight = MeasureCamera,

        /// <summary>Medium-angle overview camera.</summary>
        OverviewCamera = 3,

        /// <summary>Same as <see cref="OverviewCamera"/>.</summary>
        FaceWideAngle = OverviewCamera,

        /// <summary>Same as <see cref="OverviewCamera"/>; calibrated at 10 m or more.</summary>
        EyepieceOverview = OverviewCamera,

        /// <summary>Same as <see cref="OverviewCamera"/>.</summary>
        Wideangle = OverviewCamera,

        /// <summary>Camera looking down the standing axis to the ground mark.</summary>
        PlummetCamera = 4,

        /// <summary>Same as <see cref="PlummetCamera"/>.</summary>
        FootPrint = PlummetCamera,

        /// <summary>Same as <see cref="PlummetCamera"/>; calibrated without a minimum distance.</summary>
        ZoomableOverview = PlummetCamera,

        /// <summary>Same as <see cref="PlummetCamera"/> (on the standing axis).</summary>
        Coaxial = PlummetCamera,

        /// <summary>Virtual camera bundling the telescope cameras while the laser pointer is in use.</summary>
        BundledLaserCamera = 5,

        /// <summary>Same as <see cref="BundledLaserCamera"/>.</summary>
        FootPrintAndTeleLaserPointer = BundledLaserCamera,
    }
}
