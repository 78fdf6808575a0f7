namespace NetMessage
{
    /// <summary>
    /// Values the reward cells pass where a text is drawn in any language: ALL_LANGUAGE goes to
    /// DrawFont's line-height slot, -1 keeping the font's own line height.
    /// </summary>
    public class MessageInfo
    {
        public const int ALL_LANGUAGE = -1;
    }
}
