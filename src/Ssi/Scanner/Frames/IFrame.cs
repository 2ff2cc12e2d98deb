using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.Interfaces.Utilities.Frame
{
    /// <summary>
    /// A region of directions (for a scan or a panorama). Angles are in radians; vertical angles
    /// are zenith angles.
    /// </summary>
    public interface IFrame
    {
        /// <summary>
        /// The shape of the frame.
        /// </summary>
        FrameType FrameType { get; }
    }

    /// <summary>
    /// A frame that can give the rectangle enclosing it.
    /// </summary>
    public interface IFrameBounds
    {
        /// <summary>
        /// The rectangle enclosing the frame (for a rectangle, the frame itself).
        /// </summary>
        IFrameRectangular BoundingFrame { get; }
    }

    /// <summary>
    /// A rectangle given by two corners.
    /// </summary>
    public interface IFrameRectangular : IFrame
    {
        /// <summary>
        /// The upper-left corner (smallest vertical angle, start of the horizontal range).
        /// </summary>
        HaVaAngles UpperLeftCorner { get; set; }

        /// <summary>
        /// The lower-right corner (largest vertical angle, end of the horizontal range).
        /// </summary>
        HaVaAngles LowerRightCorner { get; set; }
    }

    /// <summary>
    /// All around, between two vertical angles.
    /// </summary>
    public interface IFrameRing : IFrame
    {
        /// <summary>
        /// The upper vertical angle.
        /// </summary>
        double StartVerticalAngle { get; set; }

        /// <summary>
        /// The lower vertical angle.
        /// </summary>
        double StopVerticalAngle { get; set; }
    }

    /// <summary>
    /// All around, from the zenith down to a vertical angle.
    /// </summary>
    public interface IFrameDome : IFrame
    {
        /// <summary>
        /// The lower vertical angle.
        /// </summary>
        double VerticalAngle { get; set; }
    }

    /// <summary>
    /// All around, over the whole vertical range the instrument allows.
    /// </summary>
    public interface IFrameFull : IFrame
    {
        /// <summary>
        /// The smallest vertical angle the instrument allows.
        /// </summary>
        double VerticalLimitMin { get; }

        /// <summary>
        /// The largest vertical angle the instrument allows.
        /// </summary>
        double VerticalLimitMax { get; }
    }

    /// <summary>
    /// A polygon of directions.
    /// </summary>
    public interface IFramePolygonal : IFrame
    {
        /// <summary>
        /// The vertices in order (at least three).
        /// </summary>
        IEnumerable<HaVaAngles> VertexList { get; set; }
    }

    /// <summary>
    /// A polygon on a plane, given by the directions of its vertices.
    /// </summary>
    public interface IFramePlanar : IFramePolygonal
    {
    }
}
