/// <summary>
/// What a sponsor popup's button does: close it (NONE), or answer the contract's confirmation or
/// cancellation.
/// </summary>
public enum SponsorButtonType
{
	NONE,
	SPONSOR_BUTTON_CONTRACT_CONFIRM_YES,
	SPONSOR_BUTTON_CONTRACT_CONFIRM_NO,
	SPONSOR_BUTTON_CONTRACT_CANCEL_YES,
	SPONSOR_BUTTON_CONTRACT_CANCEL_NO,
}
