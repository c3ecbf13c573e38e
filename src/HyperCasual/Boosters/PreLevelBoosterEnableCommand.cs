/*
 * Adds a booster type to the injected player's pre-level booster list, or removes it from that
 * list.
 */
using HyperCasual.HDRoom;
using HyperCasual.Player;

namespace HyperCasual.Boosters
{
    public sealed class PreLevelBoosterEnableCommand : RoomCoroutineAbstract
    {

        [Inject]
        public Player.Player player { get; set; }

        /// <summary>
        /// Because enable defaults to true, a call with only the booster type adds it; passing
        /// false removes it instead.
        /// </summary>
        public void Execute(BoosterType boosterType, bool enable = true)
        {
            if (enable)
            {
                player.AddToPreLevelBoosterList(boosterType);
                return;
            }

            player.RemoveFromPreLevelBoosterList(boosterType);
        }
    }
}
