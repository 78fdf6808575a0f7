// Stand-in for the hub sign-in SDK (DRATADEXHub2Plugin): its country codes.
namespace DRATADEXHub2Plugin
{
    public static class TIME_ZONE_CODE
    {
        public const string PEOPLES_REPUBLIC_OF_CHINA = "CN";
    }
}
