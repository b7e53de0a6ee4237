/*
 * Serializable record of one quest goal: completion flag, description and deliverable.
 */
using System;

[Serializable]
public class QuestGoalDescription
{
    public bool             isCompleted;
    public String           description;
    public CostDescription  deliverable;
}
