namespace GlassRoadAI
{
    /// <summary>
    /// The specialist states under the names Specialist uses for them.
    /// </summary>
    public partial class GameState
    {
        public const int SPECIALIST_STATE_INITIAL = Player.SpecialistStates.JUST_PLAYED;
        public const int SPECIALIST_STATE_USED_OTHER_ABILITY = Player.SpecialistStates.FORCED;
        public const int SPECIALIST_STATE_USED_ABILITY1 = Player.SpecialistStates.FIRST_ABILITY_PERFORMED;
        public const int SPECIALIST_STATE_USED_ABILITY2 = Player.SpecialistStates.SECOND_ABILITY_PERFORMED;
    }
}
