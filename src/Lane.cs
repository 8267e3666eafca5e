/// <summary>
/// Top-down road lanes from left to right; off the highway only Lane2 and Lane3 are used.
/// </summary>
public enum Lane
{
    Lane1,
    Lane2,
    Lane3,
    Lane4
}
