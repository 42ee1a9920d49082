/*
 * Declares a typed cloning contract whose Clone returns T rather than object.
 */
using System;

namespace PuttVis3D.Data
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
