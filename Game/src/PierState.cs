/// <summary>
/// Seven pier states, NONE as 0; BUSY has a separate BUSY_WAIT_FOR_SERVER variant.
/// </summary>
public enum PierState
{
	NONE,
	IDLE,
	BUYING,
	SELLING,
	CARGO_FULL,
	BUSY,
	BUSY_WAIT_FOR_SERVER
}
