// Stand-in for GameCenter's video PlayerController: there is no video here; playing and stopping
// are logged.
using UnityEngine;

namespace GameCenter.Video
{
    public class PlayerController
    {
        public void Play()
        {
            Debug.Log("[video] play");
        }

        public void StopPlay()
        {
            Debug.Log("[video] stop");
        }
    }
}
