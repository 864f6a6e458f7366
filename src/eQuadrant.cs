using PowerTools.Quest;

/// <summary>
/// ALL is value 0, so an unset field reads as the whole circle; the others pick a half or a
/// quarter of it.
/// </summary>
[QuestAutoCompletable]
public enum eQuadrant { ALL, N, S, E, W, NE, NW, SE, SW };
