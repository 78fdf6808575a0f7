/// <summary>
/// The UI textures that come with the program rather than with a downloaded bundle. The program
/// ships with all of its art, so every texture is a basic one.
/// </summary>
public class BasicBundleList : Singleton<BasicBundleList>
{
    public bool IsBasicUITexture(string filename)
    {
        return true;
    }
}
