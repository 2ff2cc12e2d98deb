namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Angular resolution of a panorama.
    /// </summary>
    /// <remarks>
    /// The instrument knows three resolutions (<see cref="Res04Millirad"/>,
    /// <see cref="Res009Millirad"/>, <see cref="Res002Millirad"/>); the cameras offer them under
    /// their own names, which share the values: the bundled camera's image sizes from coarse to
    /// fine, the wide-angle measuring camera's <see cref="P608"/> (0.4 mrad), the overview
    /// camera's default value (0.09 mrad) and the tele camera's <see cref="P624"/> (0.02 mrad).
    /// </remarks>
    public enum PanoramaResolution
    {
        /// <summary>About 0.09 mrad per pixel.</summary>
        Res009Millirad = 0,

        /// <summary>About 0.4 mrad per pixel.</summary>
        Res04Millirad = 1,

        /// <summary>About 0.02 mrad per pixel.</summary>
        Res002Millirad = 2,

        /// <summary>Bundled camera, 1024 x 768 images; same as <see cref="Res04Millirad"/>.</summary>
        OneMP1024x768 = Res04Millirad,

        /// <summary>Bundled camera, 1536 x 1024 images; same as <see cref="Res009Millirad"/>.</summary>
        TwoMP1536x1024 = Res009Millirad,

        /// <summary>Bundled camera, 1536 x 2048 images; same as <see cref="Res002Millirad"/>.</summary>
        ThreeMP1536x2048 = Res002Millirad,

        /// <summary>Measuring camera; same as <see cref="Res04Millirad"/>.</summary>
        P608 = Res04Millirad,

        /// <summary>Tele camera; same as <see cref="Res002Millirad"/>.</summary>
        P624 = Res002Millirad,
    }
}
