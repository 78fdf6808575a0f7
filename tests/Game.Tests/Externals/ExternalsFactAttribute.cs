using Xunit;

namespace Game.Tests.Externals
{
    /// <summary>
    /// A fact that runs once the program classes it names are in Game.dll; while NotBuiltYet.props still leaves one
    /// out it is reported as skipped.
    /// </summary>
    public sealed class ExternalsFactAttribute : FactAttribute
    {
        public ExternalsFactAttribute(params string[] classes)
        {
            foreach (string name in classes)
            {
                if (ByName.Type(name) == null)
                {
                    Skip = name + " is not in the build yet (NotBuiltYet.props)";
                    return;
                }
            }
        }
    }
}
