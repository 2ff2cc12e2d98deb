using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame
{
    /// <summary>
    /// A polygon of directions (<see cref="FrameType.Polygonal"/>). It starts without vertices;
    /// at least three must be set.
    /// </summary>
    public class FramePolygonal : FrameBase, IFramePolygonal
    {
        private ReadOnlyCollection<HaVaAngles> _vertexList = new ReadOnlyCollection<HaVaAngles>(new HaVaAngles[0]);

        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FramePolygonal(double verticalLimitMin, double verticalLimitMax)
            : this(FrameType.Polygonal, verticalLimitMin, verticalLimitMax)
        {
        }

        /// <summary>
        /// Creates a polygon of another polygonal shape.
        /// </summary>
        protected FramePolygonal(FrameType frameType, double verticalLimitMin, double verticalLimitMax)
            : base(frameType, verticalLimitMin, verticalLimitMax)
        {
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">(set) The value is null.</exception>
        /// <exception cref="ArgumentException">(set) Fewer than three vertices.</exception>
        /// <exception cref="ArgumentOutOfRangeException">(set) A vertex is out of range.</exception>
        public IEnumerable<HaVaAngles> VertexList
        {
            get { return _vertexList; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                var vertices = value.Select(vertex => CheckAngles(vertex, nameof(VertexList))).ToList();
                if (vertices.Count < 3)
                {
                    throw new ArgumentException("A polygon needs at least three vertices.", nameof(value));
                }
                _vertexList = new ReadOnlyCollection<HaVaAngles>(vertices);
            }
        }
    }

    /// <summary>
    /// A polygon on a plane (<see cref="FrameType.Planar"/>), given by the directions of its
    /// vertices. It starts without vertices; at least three must be set.
    /// </summary>
    public class FramePlanar : FramePolygonal, IFramePlanar
    {
        /// <summary>
        /// Creates the frame.
        /// </summary>
        /// <param name="verticalLimitMin">Smallest vertical angle the instrument allows, in radians.</param>
        /// <param name="verticalLimitMax">Largest vertical angle the instrument allows, in radians.</param>
        public FramePlanar(double verticalLimitMin, double verticalLimitMax)
            : base(FrameType.Planar, verticalLimitMin, verticalLimitMax)
        {
        }
    }
}
