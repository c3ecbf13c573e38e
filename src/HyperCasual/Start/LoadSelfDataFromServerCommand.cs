using HyperCasual.HDRoom;
using UnityEngine;

namespace HyperCasual.Start
{
    /// <summary>
    /// Asks the stats server for the bonus room, on the room root's checker.
    /// </summary>
    public sealed class LoadSelfDataFromServerCommand : RoomCoroutineAbstract
    {
        public void Execute()
        {
            AmzBonusRoomChecker checker = contextView.GetComponent<AmzBonusRoomChecker>() ?? contextView.AddComponent<AmzBonusRoomChecker>();
            StartCoroutine(checker.checkBonusRoom());
        }
    }
}
