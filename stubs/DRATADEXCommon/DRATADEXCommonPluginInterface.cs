// Stand-in for the in-house plugins' common script base (DRATADEXCommonPluginInterface), from which the offer wall
// and news banner plugin interfaces derive; they declare all their members themselves.
public abstract class DRATADEXCommonPluginInterface
{
}
