/*
 * Internal exception whose only addition is passing a description message to Exception.
 */
using System;

namespace ClipperLib
{
    internal class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) { }
    }
}
