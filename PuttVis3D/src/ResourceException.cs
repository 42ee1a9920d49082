using System;

namespace PuttVis3D
{
    /// <summary>
    /// A resource the program needs (such as the main font) could not be loaded.
    /// </summary>
    public class ResourceException : Exception
    {
        public ResourceException(string message)
            : base(message)
        {
        }

        public ResourceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
