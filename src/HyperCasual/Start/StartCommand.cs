/*
 * Starts a coroutine on the room root that waits one frame and then runs the command that loads
 * the player's own data from the server.
 */
using HyperCasual.HDRoom;
using System.Collections;
using System.Collections.Generic;

namespace HyperCasual.Start
{
    public sealed class StartCommand : RoomCoroutineAbstract
    {

        [Inject]
        public LoadSelfDataFromServerCommand loadSelfDataFromServerCommand { get; set; }

        public void Execute()
        {
            StartCoroutine(routine());
        }

        private IEnumerator routine()
        {
            // Waits one frame before loading. If no HDRoomRoot was found, this routine never
            // starts and the load never runs.
            yield return null;
            loadSelfDataFromServerCommand.Execute();
        }
    }
}
