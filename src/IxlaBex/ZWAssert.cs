/*
 * Comparison helpers that return a bool instead of throwing.
 */
using System;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex
{
    public class ZWAssert
    {
        public static bool Assert(ObjectId val)
        {
            return val.IsValid;
        }

        internal static bool Assert(string value, string expected)
        {
            return value.Equals(expected);
        }

        /// <summary>
        /// Points match when they are closer than 1e-8. The test is strict, so a distance of
        /// exactly the tolerance fails.
        /// </summary>
        internal static bool Assert(Point3d px, Point3d expected)
        {
           return Assert(px, expected, 1e-8);
        }

        internal static bool Assert(Point3d px, Point3d expected, double p)
        {
            return px.DistanceTo(expected) < p;
        }
    }
}
