/*
 * An exception type with no message of its own; only its type carries meaning.
 */
using System;

namespace IxlaBex
{
    class NotInitializedYetExeption : Exception
    {
        public NotInitializedYetExeption() 
        : base()
        {
        }
    }
}
