using Brimeto.Ssi.Interfaces.Utilities.Time;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Progress, or prediction, of a panorama.
    /// </summary>
    public interface IPanoramaEstimate
    {
        /// <summary>Images captured so far (0 for a prediction).</summary>
        int ImagesCaptured { get; }

        /// <summary>Images the panorama consists of.</summary>
        int ImagesTotal { get; }

        /// <summary>Elapsed, remaining and predicted duration.</summary>
        ITimeEstimate TimeEstimate { get; }
    }
}
