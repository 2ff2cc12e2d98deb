/*
 * Angle and time helpers for the SX-series driver. They wrap radians into [0, 2π), build a UTC
 * DateTime from a split 64-bit file time, turn ppm into a scale factor, and run two in-place
 * reductions of slope distance and vertical angle for two target types. Both reductions fold
 * angles above π onto [0, π] and apply fixed polynomial corrections there. They then mirror the
 * result back and finish with NormalizeAngle.
 */
using System;
using Brimeto.Core.CommonTypes;
using Brimeto.Ssi.DriverCommon;

namespace Brimeto.Ssi.Driver.SXSeries
{
    internal static class Helper
    {
        private const double TwoPi = 2 * Math.PI;

        /// <summary>
        /// The C# remainder keeps the sign of the dividend, so negative inputs need one extra 2π:
        /// −π/2 % 2π is −π/2, which becomes 3π/2.
        /// </summary>
        public static double CorrectedRadianAngle(double angle)
        {
            var angle2 = angle % TwoPi;
            if (angle2 < 0)
                angle2 += TwoPi;

            return angle2;
        }

        public static bool SyncTimeToUtcDateTime(TSyncTime syncTime, TimeSpan offset, out DateTime dateTime)
        {
            try
            {
                // Both halves are cast to uint so a negative Low does not sign-extend into the
                // upper 32 bits. FromFileTimeUtc and the offset subtraction both throw
                // ArgumentOutOfRangeException when out of range, and that becomes a false result
                // with MinValue.
                dateTime = DateTime.FromFileTimeUtc((long)(uint)syncTime.High << 32 | (uint)syncTime.Low) - offset;
            }
            catch (ArgumentOutOfRangeException)
            {
                dateTime = DateTime.MinValue;
                return false;
            }

            return true;
        }

        public static double PPM2Scale(double ppm)
        {
            // Parts per million become a multiplier around 1: 20 ppm gives 1.00002 and −20 ppm
            // gives 0.99998.
            return ppm / 1000000.0 + 1;
        }
        /// <summary>
        /// Each loop runs at most 20 times, so a value more than 20 turns outside [0, 2π) is only
        /// partly reduced; a result within 1e-15 of 2π becomes 0.
        /// </summary>
        private static void NormalizeAngle(ref double value)
        {
            var noLoops = 0;
            while (value >= TwoPi && noLoops < 20)
            {
                value = value - TwoPi;
                noLoops++;
            }
            noLoops = 0;
            while (value < 0.0 && noLoops < 20)
            {
                value = value + TwoPi;
                noLoops++;
            }
            if (Math.Abs(value - TwoPi) < 1.0e-15)
            {
                value = 0;
            }
        }
        /// <summary>
        /// Atan2 returns values in (−π, π]; adding 4·asin(1), which is 2π, moves negative results
        /// into [0, 2π).
        /// </summary>
        static double math_atan(double z, double n)
        {
            double angle=0;
            if (z == 0 && n == 0)
                return 0;

            angle = Math.Atan2(z, n);

            if (angle < 0)
                angle = 4 * Math.Asin(1) + angle;

            return angle;
        }

        public static void reduce_PrismTOTAL_SSeries360Prism(ref double dEDMDistance, ref double dVertCircle)
        {
            double rValueH = 0, rValueV = 0, rValueC = 0, corrAngle=0;


            if (dEDMDistance <= 0)
            {
                return;
            }

            if (dVertCircle > 0) // vertical angle
            {
                // Folding mirrors the second face onto the first: dVertCircle 4.0 gives corrAngle
                // about 2.283, and the corrected value is mirrored back below as 2π − corrAngle.
                if (dVertCircle > Math.PI)
                {
                    corrAngle = TwoPi - dVertCircle;
                }
                else
                {
                    corrAngle = dVertCircle;
                }

                rValueH = dEDMDistance * Math.Sin(corrAngle);
                rValueV = dEDMDistance * Math.Cos(corrAngle);

                rValueC = -0.00544364081387558 * corrAngle * corrAngle + 0.0171017019896531 * corrAngle - 0.013424821050095;

                var verticalOffset = -0.0182449143622567 * corrAngle + 0.0286590444629203;

                rValueH -= rValueC;
                rValueV -= verticalOffset;

                // rValueC is reused here for the elevation of the shifted vector, and π/2 minus it
                // is the vertical reading again. When it is exactly 0 the angle stays as given,
                // but the distance is still recomputed from the shifted components.
                rValueC = math_atan(rValueV, rValueH);

                if (rValueC != 0)
                {
                    corrAngle = Math.PI / 2d - rValueC;

                    if (dVertCircle > Math.PI)
                    {
                        dVertCircle = TwoPi - corrAngle;
                    }
                    else
                    {
                        dVertCircle = corrAngle;
                    }

                    NormalizeAngle(ref dVertCircle);
                }

                dEDMDistance = Math.Sqrt(rValueH * rValueH + rValueV * rValueV);
            }

        }

        public static void reduce_PrismTOTAL_BrimetoMultiTrackTarget(ref double dEDMDistance, ref double dVertCircle, bool bMeasureActive)
        {
            double rValueH = 0, corrAngle = 0, offsetA, offsetB, offsetC, offsetD;

            if (dEDMDistance <= 0)
            {
                return;
            }

            if (dVertCircle > 0) // vertical angle
            {
                if (dVertCircle > Math.PI)
                {
                    corrAngle = TwoPi - dVertCircle;
                }
                else
                {
                    corrAngle = dVertCircle;
                }

                if (bMeasureActive == false)
                {
                    offsetA = -0.0154818768605492;
                    offsetB = 0.0486568492020542;
                    offsetC = 0.038228;
                    offsetD = 0.022;
                }
                else
                {
                    offsetA = -0.0120774850901667;
                    offsetB = 0.0379298060376605;
                    offsetC = 0.029799;
                    offsetD = 0.015;
                }

                // The angle shift scales with the cosine and with 1/distance, so it vanishes near
                // the horizontal; at corrAngle = π/2 with bMeasureActive false the distance
                // changes by only about 0.000002.
                corrAngle = corrAngle + (offsetD * Math.Cos(corrAngle) / dEDMDistance);
                rValueH = offsetA * corrAngle * corrAngle + offsetB * corrAngle - offsetC;
                dEDMDistance = dEDMDistance + rValueH;


                if (dVertCircle > Math.PI)
                {
                    dVertCircle = TwoPi - corrAngle;
                }
                else
                {
                    dVertCircle = corrAngle;
                }

                NormalizeAngle(ref dVertCircle);

            }
        }
    }
}
