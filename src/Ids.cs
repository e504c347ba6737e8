/*
 * Holds the leaderboard id that scores are reported under.
 */
using UnityEngine;

public class Ids
{
    public const string LB_DISTANCE = "LEADERBOARD_ID_PLACEHOLDER";
}
