/// <summary>
/// Two control options numbered from 1, so the default zero has no name.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2,
}
