using System;
using System.Xml.Serialization;

namespace SelneVio
{
    /// <summary>
    /// The exception of EtLog's label printing.
    /// </summary>
    public class EtLogException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EtLogException() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message.</param>
        public EtLogException(string message) : base(message) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The exception that it wraps.</param>
        public EtLogException(string message, Exception inner) : base(message, inner) { }
    }
}
