// Stands in for Unity's Playables and Timeline: a director that keeps the asset it plays and its time, and renders nothing.
namespace UnityEngine.Playables
{
    public class PlayableAsset : ScriptableObject
    {
        public virtual double duration { get { return 0; } }
    }

    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset;
        public double time;

        public double duration { get { return playableAsset ? playableAsset.duration : 0; } }

        public void Play(PlayableAsset asset)
        {
            playableAsset = asset;
            time = 0;
        }
    }
}

namespace UnityEngine.Timeline
{
    public class TimelineAsset : Playables.PlayableAsset
    {
        public double fixedDuration;

        public override double duration { get { return fixedDuration; } }
    }
}
