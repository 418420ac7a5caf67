/* This code is auto-generated using the Google Play Games SDK. */
public static class FightClubAchievements {

	#region android
	/// <summary>
	/// Identifier constants for achievements and one leaderboard. Because they are const strings,
	/// their values are compiled into every referencing assembly, so changing one means rebuilding
	/// its callers.
	/// </summary>
	public const string achievement_sohail_khan_new_member_to_party = "YOUR_ACHIEVEMENT_ID_01";
	public const string achievement_sunil_shetty__new_member_to_party = "YOUR_ACHIEVEMENT_ID_02";
	public const string achievement_fight_master = "YOUR_ACHIEVEMENT_ID_03";
	public const string achievement_just_getting_started = "YOUR_ACHIEVEMENT_ID_04";
	public const string achievement_hunters_hunted = "YOUR_ACHIEVEMENT_ID_05";
	public const string achievement_zayed_khan_new_member_to_party = "YOUR_ACHIEVEMENT_ID_06";
	public const string achievement_justice = "YOUR_ACHIEVEMENT_ID_07";
	public const string achievement_dino_morea_unlocked = "YOUR_ACHIEVEMENT_ID_08";
	public const string achievement_towards_the_victory_just_dont_stop_fighting = "YOUR_ACHIEVEMENT_ID_09";
	/// <summary>
	/// This is the only leaderboard entry. The achievement sequence resumes after it with
	/// achievement_first_fight.
	/// </summary>
	public const string leaderboard_max_enemy_defeated = "YOUR_LEADERBOARD_ID_01";
	public const string achievement_first_fight = "YOUR_ACHIEVEMENT_ID_10";
	#endregion

	#region iOS
	#endregion

	#region non-platform specific
	#endregion
}
