// Stand-in for the MobileMovieTexture plugin (namespace MMT), as SkillMoviePanel.cs calls it.
// Nothing is decoded or drawn: a movie ends as soon as it is played, so Play raises onFinished at once.

using UnityEngine;

namespace MMT
{
    public class MobileMovieTexture : MonoBehaviour
    {
        public delegate void OnFinished(MobileMovieTexture sender);

        public event OnFinished onFinished;

        /// <summary>
        /// The movie's path, relative to the streaming assets folder.
        /// </summary>
        public string Path { get; set; }

        public void Play()
        {
            if (onFinished != null)
            {
                onFinished(this);
            }
        }
    }
}
