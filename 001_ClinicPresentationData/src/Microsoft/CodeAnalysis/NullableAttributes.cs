/*
 * Declares three attribute types that carry nullable-reference-type metadata: EmbeddedAttribute in
 * Microsoft.CodeAnalysis, and NullableAttribute and NullableContextAttribute in
 * System.Runtime.CompilerServices, which are recognized there by namespace and name. Both nullable
 * attributes are marked Embedded, are internal, sealed and non-inheritable, and only store the
 * bytes handed to their constructors.
 */
using System;
using System.Linq;

namespace Microsoft.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EmbeddedAttribute : System.Attribute { }
}

namespace System.Runtime.CompilerServices
{
    // Used to indicate the nullable context and nullable flags
    // for the types in an assembly.
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Event | AttributeTargets.Parameter |
        AttributeTargets.ReturnValue | AttributeTargets.GenericParameter,
        AllowMultiple = false,
        Inherited = false)]
    [Microsoft.CodeAnalysis.Embedded]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// One flag per type position; the single-byte constructor wraps its value in a one-element
        /// array, so readers always see an array.
        /// </summary>
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte b)
        {
            NullableFlags = new byte[] { b };
        }

        public NullableAttribute(byte[] b)
        {
            // The caller's array is stored by reference, not copied.
            NullableFlags = b;
        }
    }

    [AttributeUsage(
       AttributeTargets.Class | AttributeTargets.Struct |
       AttributeTargets.Method | AttributeTargets.Interface |
       AttributeTargets.Delegate,
       AllowMultiple = false,
       Inherited = false)]
    [Microsoft.CodeAnalysis.Embedded]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Single flag applied by default to the nullable context of the marked type, method or
        /// delegate.
        /// </summary>
        public readonly byte Flag;

        public NullableContextAttribute(byte b)
        {
            Flag = b;
        }
    }
}
