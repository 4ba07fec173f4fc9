/// <summary>
/// Event base class; the dispatcher writes each receiving listener's index into DispatchIndex.
/// </summary>
public class MeventBase
{
    public int DispatchIndex;
}
