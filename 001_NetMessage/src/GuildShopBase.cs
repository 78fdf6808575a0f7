/// <summary>
/// The guild shop screen of the current mission group.
/// </summary>
public class GuildShopBase : UIAutoLinkBase
{
}
