/// <summary>
/// Lets an instance serve as a condition: non-null converts to true.
/// </summary>
public class Nullable
{
    public static implicit operator bool(Nullable o)
    {
        return !(o == null);
    }
} ;
