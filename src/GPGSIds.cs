/// <summary>
/// String constants naming five achievement ids and one leaderboard id; as const fields their
/// values are inlined into callers at compile time, so edits need callers recompiled.
/// </summary>
public static class GPGSIds
{
    
    public const string achievement_the_king_of_moving = "ACHIEVEMENT_THE_KING_OF_MOVING_ID";
  
    public const string achievement_hairy_rich = "ACHIEVEMENT_HAIRY_RICH_ID";
    
    public const string achievement_fulfillment_of_desire = "ACHIEVEMENT_FULFILLMENT_OF_DESIRE_ID";
    
    public const string achievement_incarnation_of_desire = "ACHIEVEMENT_INCARNATION_OF_DESIRE_ID";
    
    public const string achievement_you_are_the_best_supporter = "ACHIEVEMENT_YOU_ARE_THE_BEST_SUPPORTER_ID";

    public const string leaderboard_rich_raking = "LEADERBOARD_RICH_RAKING_ID";
}
