/*
 * Plain 2D point and vector classes with public, mutable fields. A point can be moved by a vector,
 * and a vector can be scaled, turned into a unit vector, rotated in place by degrees, or asked for
 * its angle in radians. GeomitryAlgorthm converts radians back to degrees.
 */
using System;

namespace ActiveReports
{
    public class ARPoint2D
    {
        public double x;
        public double y;

        public ARPoint2D(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

        public static ARPoint2D operator +(ARPoint2D pt, ARVector2D vec)
        {
            // Returns a new point; pt itself is not changed.
            return new ARPoint2D(pt.x + vec.x, pt.y + vec.y);
        }
    }

    public class ARVector2D
    {
        public double x;
        public double y;

        public ARVector2D(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

        /// <summary>
        /// Radians in [0, 2π), from +x towards +y.
        /// </summary>
        public double Angle()
        {
            double dAngle = Math.Atan2(y, x);
            // Atan2 gives (-π, π], so negative results get 2π added; for example (0, -1) gives
            // -π/2, which becomes 3π/2.
            return dAngle < 0 ? dAngle + 2 * Math.PI : dAngle;
        }

        /// <summary>
        /// Rotates this vector by dDegree degrees from +x towards +y.
        /// </summary>
        public void RotateBy(double dDegree)
        {
            double dRad = dDegree * Math.PI / 180;
            // The new x is held in dX and assigned last because the new y must still use the old
            // x; rotating (1, 0) by 90 gives about (0, 1).
            double dX = x * Math.Cos(dRad) - y * Math.Sin(dRad);
            y = x * Math.Sin(dRad) + y * Math.Cos(dRad);
            x = dX;
        }

        public ARVector2D normal()
        {
            // A zero vector has length 0, so both components of the result come out NaN.
            double dLength = Math.Sqrt(x * x + y * y);
            return new ARVector2D(x / dLength, y / dLength);
        }

        public static ARVector2D operator *(ARVector2D vec, double dValue)
        {
            return new ARVector2D(vec.x * dValue, vec.y * dValue);
        }
    }

    public static class GeomitryAlgorthm
    {
        public static double GetRadianToAngle(double dRadian)
        {
            return dRadian * 180 / Math.PI;
        }
    }
}
