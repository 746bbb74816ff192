/*
 * Stand-in for DragonBones' Animation: plays one named animation of an armature, without timeline
 * data. Every animation lasts DURATION seconds divided by timeScale per loop. At the end of each
 * loop it dispatches "loopComplete" through the armature's proxy, and after playTimes loops
 * "complete", when isPlaying turns false; playTimes 0 or less loops on.
 */
namespace DragonBones
{
    public class Animation
    {
        /// <summary>
        /// The fixed stand-in length of one loop, in seconds at timeScale 1.
        /// </summary>
        public const float DURATION = 1f;

        public float timeScale = 1f;
        public string lastAnimationName;

        private readonly Armature _armature;
        private bool _isPlaying;
        private int _playTimes;
        private int _loops;
        private float _time;

        public Animation(Armature armature)
        {
            _armature = armature;
        }

        public bool isPlaying
        {
            get { return _isPlaying; }
        }

        public void Play(string animationName, int playTimes)
        {
            lastAnimationName = animationName;
            _playTimes = playTimes;
            _loops = 0;
            _time = 0;
            _isPlaying = true;
        }

        public void AdvanceTime(float passedTime)
        {
            if (!_isPlaying)
            {
                return;
            }
            _time += passedTime * timeScale;
            while (_isPlaying && _time >= DURATION)
            {
                _time -= DURATION;
                _loops++;
                bool complete = _playTimes > 0 && _loops >= _playTimes;
                if (complete)
                {
                    _isPlaying = false;
                    _time = 0;
                }
                // A listener may Play another animation; that one starts from its beginning.
                Dispatch(EventObject.LOOP_COMPLETE);
                if (complete)
                {
                    Dispatch(EventObject.COMPLETE);
                }
            }
        }

        private void Dispatch(string type)
        {
            if (_armature.proxy != null)
            {
                EventObject eventObject = new EventObject();
                eventObject.type = type;
                eventObject.armature = _armature;
                _armature.proxy.DispatchDBEvent(type, eventObject);
            }
        }
    }
}
