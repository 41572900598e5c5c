// Stand-in for GameCenter's video PlayerController (the publisher's SDK is not available here):
// there is no video here; playing and stopping are logged and remembered.
using UnityEngine;

namespace GameCenter.Video
{
    public class PlayerController
    {
        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
            Debug.Log("[video] play");
        }

        public void StopPlay()
        {
            IsPlaying = false;
            Debug.Log("[video] stop");
        }
    }
}
