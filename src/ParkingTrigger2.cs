/// <summary>
/// The second trigger of a stop (Trigger2, Trigger4); it behaves as ParkingTrigger.
/// </summary>
public class ParkingTrigger2 : ParkingTrigger {
}
