/*
 * Three plant states, marked with the QuestAutoCompletable attribute from PowerTools.Quest.
 */
using PowerTools.Quest;

[QuestAutoCompletable]
public enum ePlantStatuses { Full, Shaked, Empty };
