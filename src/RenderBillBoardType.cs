/// <summary>
/// Three billboard choices, Normal, Horizontal and Vertical, valued 0 to 2.
/// </summary>
public enum RenderBillBoardType
{
    Normal,
    Horizontal,
    Vertical,
}
