namespace SELLATIX.ClientAPI {
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Codes are read from the first matching attribute, including inherited ones, so a subclass
    /// without its own attribute gets its base class code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    sealed class PolymorphicJsonTypeAttribute : Attribute {
        readonly string typeCode;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "PolymorphicJsonTypeAttribute" /> class.
        /// </summary>
        /// <param name="typeCode">The type code.</param>
        public PolymorphicJsonTypeAttribute([NotNull]string typeCode) {
            // Codes must be unique within the scanned assemblies; a duplicate code silently
            // replaces the earlier type in the registry.
            this.typeCode = typeCode;
        }

        /// <summary>
        ///   Gets the type code.
        /// </summary>
        /// <value>The type code ("XXX" in class code).</value>
        public string TypeCode { get { return this.typeCode; } }
    }
}
