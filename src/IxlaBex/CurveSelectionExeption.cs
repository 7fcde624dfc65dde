/*
 * Signals that two size points share no crossing curve in Curve.Select.
 */
using System;

namespace IxlaBex
{
    internal class CurveSelectionExeption : Exception
    {
        public CurveSelectionExeption()
            : base()
        {
        }
    }
}
