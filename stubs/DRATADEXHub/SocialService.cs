// Stand-in for the hub sign-in SDK (DRATADEXHub2Plugin): the social services reached through it.
namespace DRATADEXHub2Plugin
{
    public enum SocialService
    {
        Facebook,
    }
}
