/*
 * Declares a particle system option enum with implicit values from zero, then, in a separate
 * namespace, a static class holding only string constants: one package name, two leaderboard
 * identifiers and thirteen achievement identifiers. The class is never instantiated; callers read
 * the constants directly by name.
 */
namespace Water2DTool
{
	public enum Water2D_ParticleSystem
	{
		PerObject,
		PerVertex,
	}
}
namespace unity
{
	/// <summary>
	/// Because these fields are const, each string is copied into any referencing assembly at
	/// compile time, so changing a value needs those callers to be rebuilt.
	/// </summary>
	public static class zombiecross
	{
		public const string package_name = "unity.zombiecross";
		public const string leaderboard_hall_of_fame = "LEADERBOARD_HALL_OF_FAME_ID";
		public const string leaderboard_multiplayer_of_fame = "LEADERBOARD_MULTIPLAYER_OF_FAME_ID";
		public const string achievement_first_backflip = "ACHIEVEMENT_FIRST_BACKFLIP_ID";
		public const string achievement_two_backflip = "ACHIEVEMENT_TWO_BACKFLIP_ID";
		public const string achievement_first_frontflip = "ACHIEVEMENT_FIRST_FRONTFLIP_ID";
		public const string achievement_two_frontflip = "ACHIEVEMENT_TWO_FRONTFLIP_ID";
		public const string achievement_first_explotion = "ACHIEVEMENT_FIRST_EXPLOTION_ID";
		public const string achievement_assassin = "ACHIEVEMENT_ASSASSIN_ID";
		public const string achievement_first_drown = "ACHIEVEMENT_FIRST_DROWN_ID";
		public const string achievement_first_death = "ACHIEVEMENT_FIRST_DEATH_ID";
		public const string achievement_first_burn = "ACHIEVEMENT_FIRST_BURN_ID";
		public const string achievement_sergeant = "ACHIEVEMENT_SERGEANT_ID";
		public const string achievement_veteran = "ACHIEVEMENT_VETERAN_ID";
		public const string achievement_first_buy = "ACHIEVEMENT_FIRST_BUY_ID";
		public const string achievement_first_freeze = "ACHIEVEMENT_FIRST_FREEZE_ID";
	}
}
