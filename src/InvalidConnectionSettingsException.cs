/*
 * A sealed, serializable exception that only this assembly's code can construct, carrying a
 * message and optionally the inner exception that caused it.
 */
using System;

namespace SELLATIX.ClientAPI
{
    [Serializable]
    public sealed class InvalidConnectionSettingsException : Exception
    {
        internal InvalidConnectionSettingsException(string message) : base(message)
        {
        }

        internal InvalidConnectionSettingsException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
