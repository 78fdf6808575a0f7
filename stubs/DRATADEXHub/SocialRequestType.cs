// Stand-in for the hub sign-in SDK (DRATADEXHub2Plugin): the requests made to a social service.
namespace DRATADEXHub2Plugin
{
    public enum SocialRequestType
    {
        RequestUserProfile,
        InviteDialog,
        InvitationList,
        Share,
        AppInvitation,
        IsAuthorized,
        LogOut,
    }
}
