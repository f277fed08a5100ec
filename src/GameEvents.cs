/// <summary>
/// Groups event-state enums: a begin/end status and being under water or on water.
/// </summary>
public class GameEvents {

	public enum StatusNormal
	{
		Begin,End
	}

	public enum Evt_Dive
	{
		UnderWater, OnWater
	}

	public GameEvents() {}
}
