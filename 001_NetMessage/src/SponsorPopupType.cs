/// <summary>
/// What a sponsor popup says: the sponsor's or a mission's conditions unmet, no mission to take, the
/// contract's confirmation, its success or its cancellation.
/// </summary>
public enum SponsorPopupType
{
	SPONSOR_POPUP_SPONSOR_CONDITION_LACK,
	SPONSOR_POPUP_MISSION_CONDITION_LACK,
	SPONSOR_POPUP_MISSION_NONE,
	SPONSOR_POPUP_CONTRACT_CONFIRM,
	SPONSOR_POPUP_CONTRACT_SUCCESS,
	SPONSOR_POPUP_CONTRACT_CANCEL,
}
