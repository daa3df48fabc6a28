/// <summary>
/// Four vehicle states with explicit values 0 to 3, so EmptyOff is the default zero.
/// </summary>
public enum VehicleStatus 
{
    EmptyOff = 0,  
    EmptyOn = 1,
    AI = 2,
    Player = 3 
}
