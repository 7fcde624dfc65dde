/*
 * Signals that two size points share more than one crossing curve in Curve.Select.
 */
using System;

namespace IxlaBex
{
    internal class FormOverlaingCurvesExeption : Exception
    {
        public FormOverlaingCurvesExeption()
            : base()
        {
        }
    }
}
