using System.Collections.Generic;

/// <summary>
/// Compares tutorial kinds by value, so a dictionary keyed by them needs no boxing.
/// </summary>
public class TUTORIAL_TYPEComparer : IEqualityComparer<TutorialStruct.TUTORIAL_TYPE>
{
	public bool Equals(TutorialStruct.TUTORIAL_TYPE x, TutorialStruct.TUTORIAL_TYPE y)
	{
		return x == y;
	}

	public int GetHashCode(TutorialStruct.TUTORIAL_TYPE obj)
	{
		return (int)obj;
	}
}
