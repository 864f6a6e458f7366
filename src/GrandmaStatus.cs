/// <summary>
/// Three states for a grandma character: writing, reading or robbed.
/// </summary>
enum GrandmaStatus { eWriting, eReading, eRobbed }
