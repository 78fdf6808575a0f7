using Xunit;

namespace Game.Tests.Social
{
    /// <summary>
    /// The social tests share the managers' singletons and the data folder, so they run one at a
    /// time.
    /// </summary>
    [CollectionDefinition("Social", DisableParallelization = true)]
    public class SocialCollection
    {
    }
}
