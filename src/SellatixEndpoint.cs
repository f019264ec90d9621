using System;
using System.Linq;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI
{
    /// <summary>
    /// Represents an immutable endpoint to connect to the SELLATIX service.
    /// </summary>
    [PublicAPI]
    public sealed class SellatixEndpoint : IEquatable<SellatixEndpoint>
    {
        private readonly string uri;

        /// <summary>
        /// Instantiates an SELLATIX endpoint from a string.
        /// </summary>
        public SellatixEndpoint(string uri)
        {
            // The text is stored exactly as given, with no parsing, trimming or validation.
            this.uri = uri;
        }

        /// <summary>
        /// The underlying URI.
        /// </summary>
        internal string Uri => uri;

        /// <summary>
        /// Implicitly converts an URI to an SELLATIX endpoint.
        /// </summary>
        /// <param name="uri">The URI to convert.</param>
        /// <returns>The corresponding SELLATIX endpoint.</returns>
        public static implicit operator SellatixEndpoint(string uri)
        {
            // This lets a plain string be passed wherever an endpoint is expected.
            return new SellatixEndpoint(uri);
        }

        /// <summary>
        /// Check for equallity.
        /// </summary>
        /// <param name="other">Another SellatixEndpoint to compare.</param>
        /// <returns><c>true</c> if both endpoints are equal.</returns>
        public bool Equals(SellatixEndpoint other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The comparison is ordinal and case-sensitive, so two addresses that differ only in
            // letter case or a trailing slash are treated as different endpoints.
            return string.Equals(uri, other.uri);
        }

        /// <summary>
        /// Check for equallity.
        /// </summary>
        /// <param name="obj">Another object to check against.</param>
        /// <returns><c>true</c> if both parameters are equal.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The type test runs before the cast, so an object of any other type compares unequal
            // instead of throwing.
            return obj is SellatixEndpoint && Equals((SellatixEndpoint)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return uri.GetHashCode();
        }

        /// <summary>
        /// Check for equallity.
        /// </summary>
        public static bool operator ==(SellatixEndpoint left, SellatixEndpoint right)
        {
            // Object.Equals returns true when both sides are null and false when only one is, so
            // the operator never throws on null operands. Otherwise it calls the Equals override.
            return Equals(left, right);
        }

        /// <summary>
        /// Check for inequality.
        /// </summary>
        public static bool operator !=(SellatixEndpoint left, SellatixEndpoint right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return uri;
        }
    }
}
