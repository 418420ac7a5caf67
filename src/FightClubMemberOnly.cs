/* This code is auto-generated using the Google Play Games SDK. */
public static class FightClubMemberOnly {

	#region android
	public const string appid = "YOUR_APP_ID";
	#endregion

	#region iOS
	#endregion

	#region non-platform specific
	public const string achievement_testachivement = "YOUR_TEST_ACHIEVEMENT_ID";
	#endregion
}
