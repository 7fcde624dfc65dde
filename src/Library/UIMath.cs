/*
 * Converts between integers and hex strings, and computes the angle of a segment measured from a
 * given X direction in the plane of the current UCS.
 */
using System;

namespace Library
{
    public class UIMath
    {
        public static string DecToHex(int dec, int digits)
        {
            // A width after "X" pads with leading zeros to at least that many uppercase digits but
            // never truncates, so 4095 with width 2 still gives FFF.
            string format = "X" + digits.ToString();
            return dec.ToString(format);
        }

        public static Int64 HexToDec(string hexval)
        {
            // The text must be bare hex digits with no prefix, and more than 16 digits overflows
            // Int64.
            return Int64.Parse(hexval, System.Globalization.NumberStyles.HexNumber);
        }

        public static double Atan(double y, double x)
        {
            // For x < 0 the result lies between −3π/2 and −π/2, e.g. y 1 and x −1 gives −π/4 − π =
            // −5π/4; a zero vector gives 0.
            if (x > 0) return Math.Atan(y / x);
            else if (x < 0) return Math.Atan(y / x) - Math.PI;
            else if (y > 0) return Math.PI / 2;
            else if (y < 0) return -Math.PI / 2;
            else return 0;
        }

        public static double ComputeAngle(ZwSoft.ZwCAD.Geometry.Point3d startPoint, ZwSoft.ZwCAD.Geometry.Point3d endPoint, ZwSoft.ZwCAD.Geometry.Vector3d xdir, ZwSoft.ZwCAD.Geometry.Matrix3d ucs)
        {
            // Halving the chord scales both projections equally, so the angle is the same as for
            // the full chord.
            ZwSoft.ZwCAD.Geometry.Vector3d vec = new ZwSoft.ZwCAD.Geometry.Vector3d(
                    (endPoint.X - startPoint.X) / 2.0,
                    (endPoint.Y - startPoint.Y) / 2.0,
                    (endPoint.Z - startPoint.Z) / 2.0);

            double x = vec.DotProduct(xdir);
            ZwSoft.ZwCAD.Geometry.Vector3d zdir = ZwSoft.ZwCAD.Geometry.Vector3d.ZAxis;
            zdir = zdir.TransformBy(ucs);
            // The second axis is the UCS Z axis crossed with xdir, so y is the in-plane component
            // perpendicular to xdir.
            double y = vec.DotProduct(zdir.CrossProduct(xdir));
            return Atan(y, x);
        }
    }
}
