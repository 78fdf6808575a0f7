// Stand-in for the hub sign-in SDK (DRATADEXHub2Plugin): the result codes of its calls and answers.
namespace DRATADEXHub2Plugin
{
    public enum ErrorCode
    {
        HUB_SUCCESS = 0,
        HUB_E_INUSE,
        HUB_NOT_AUTHORIZED,
        HUB_PARAMETER_ERROR,
        HUB_UNKNOWN_ERROR,
    }
}
