using System;

namespace Newtonsoft.Json
{
    /// <summary>
    /// Specifies reference handling options for the serializer.
    /// </summary>
    [Flags]
    public enum PreserveReferencesHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        /// <summary>
        /// All equals Objects | Arrays (1 | 2 = 3), so testing either flag on All succeeds.
        /// </summary>
        All = 3
    }

    /// <summary>
    /// Specifies reference loop handling options for the serializer.
    /// </summary>
    public enum ReferenceLoopHandling
    {
        Error = 0,
        Ignore = 1,
        Serialize = 2
    }

    /// <summary>
    /// Indicating whether a property is required.
    /// </summary>
    public enum Required
    {
        Default = 0,
        AllowNull = 1,
        Always = 2
    }

    /// <summary>
    /// Specifies type name handling options for the serializer.
    /// </summary>
    [Flags]
    public enum TypeNameHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        Auto = 4,
        /// <summary>
        /// All is 3, Objects | Arrays only; Auto (4) is a separate bit, so All does not include
        /// Auto.
        /// </summary>
        All = 3
    }
}
