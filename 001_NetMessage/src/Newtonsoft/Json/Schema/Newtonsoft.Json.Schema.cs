using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Schema
{
    /// <summary>
    /// <para>
    /// Specifies undefined schema Id handling options for the <see cref="JsonSchemaResolver"/>.
    /// </para>
    /// <note type="caution">
    /// <see cref="JsonSchemaGenerator"/> can only guess the Id of the schema it creates.
    /// </note>
    /// </summary>
    public enum UndefinedSchemaIdHandling
    {
        /// <summary>
        /// Do not infer a schema Id.
        /// </summary>
        None = 0,
        /// <summary>
        /// Use the .NET type name as the schema Id.
        /// </summary>
        UseTypeName = 1,
        /// <summary>
        /// Use the assembly qualified .NET type name as the schema Id.
        /// </summary>
        UseAssemblyQualifiedName = 2
    }

    /// <summary>
    /// Raised for schema validation problems; the sender is whichever object ran the validation.
    /// </summary>
    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
