using System.Collections.Generic;


namespace PuttVis3D
{
    /// <summary>
    /// Turns real frame time into animation time, holding progress at zero during configured
    /// pauses.
    /// </summary>
    internal class PauseController
    {
        /// <summary>
        /// Leave this public to allow access from outside! e.g.: IList.Add(key, value)
        /// Value is e.g. "Start" of pause. The key is at which combined progress {animation + pause} the StatusText is show 
        /// zhe value is the length of the pause (e.g. 0.5 sec).
        /// </summary>
        public readonly SortedList<float, float> ListOfPauses = new SortedList<float, float>(2);

        private float _pauseCountdown = 0.0f;

        /// <summary>
        /// Animation controller runs by TimeScale * real time.
        /// </summary>
        public float TimeScale { get; set; }

        public PauseController()
        {
            TimeScale = 1.0f;   // normal speed
        }

        /// <summary>
        /// Checks the current time segment for potential pauses. Call this, if elapsedTime > 0!
        /// </summary>
        /// <param name="currentAnimationProgress">Total progress in seconds - including all elapsed pauses. (E.g. 2.789 - means that 2.789 seconds animation, plus pauses too)</param>
        /// <param name="elapsedTime">Gives the progress in seconds, which shall be tested (dt)</param>
        /// <returns>Transformed elapsed time after respecting pauses and changes in the time scale.</returns>
        public float CheckPause(float currentAnimationProgress, float elapsedTime)
        {
            if (_pauseCountdown == 0.0f)
            {
                // Are there any more pauses?
                foreach (var pauses in ListOfPauses)
                {
                    // Keys are progress positions; SortedList iteration makes the earliest pause
                    // in the step win.
                    float pauseStartTime = pauses.Key;

                    // Check the keys to check, if a pause shall take place in this time segment. A pause
                    // without length is passed over, as it would be found here again and again.
                    if (pauses.Value > 0f && currentAnimationProgress <= pauseStartTime && pauseStartTime < (currentAnimationProgress + elapsedTime))
                    {
                        _pauseCountdown = pauses.Value;
                        float animationTimeToPause = pauseStartTime - currentAnimationProgress;

                        // Do the real time delta split up (larger) so that we actually arrive at the pause start.
                        var progress = animationTimeToPause + CheckPause(currentAnimationProgress + animationTimeToPause, (elapsedTime) - animationTimeToPause);

                        return progress;
                    }
                }
                // if no pauses -> no delta changes
                return elapsedTime;
            }
            else
            {
                // we're in a pause state

                // this tells us how long the stroke needs to animate till the pause is over.
                float durationUntilUnpause = elapsedTime / TimeScale;

                if (durationUntilUnpause <= _pauseCountdown)
                {
                    // complete elapsed time is not enough to get out of the pause, subtract elapsed real time from the pause time
                    _pauseCountdown -= durationUntilUnpause;
                    return 0.0f; // stroke did not progress in time
                }
                else
                {
                    float animationTimeSpentInPause = _pauseCountdown * TimeScale;   // remember: combinedProgress = stroke + pauses.
                    float realTimedeltaAfterPause = (durationUntilUnpause - _pauseCountdown) * TimeScale;

                    _pauseCountdown = 0f; // we're out of the pause "loop"

                    // Leftover time after the pause is checked again, so a later pause within the
                    // same step is still honored.
                    return CheckPause(currentAnimationProgress + animationTimeSpentInPause, realTimedeltaAfterPause);
                }
            }
        }

        /// <summary>
        /// Dropping the countdown resumes playback at once; the pause position itself is not
        /// skipped on later passes.
        /// </summary>
        public void AbortPause()
        {
            _pauseCountdown = 0.0f;
        }
    }
}
