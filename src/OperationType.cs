/// <summary>
/// Ids and types of operations (events): gem gift packs, time-limited packs and the grouped trial operation.
/// </summary>
public enum OperationType
{
	Gem_Gift_OneTime = 1,
	Gem_Gift_Day = 2,
	Gem_Gift_Week = 3,
	// Time-limited gift packs: fixed or random contents.
	FIXED = 15,
	RANDOM = 16,
	GroupedOperations = 100
}
