/*
 * Drives playback of a recorded stroke. The current time is kept clamped to an animation range,
 * and each change pushes the Mogre animation state and an interpolated sample to every registered
 * animable object. Setting CurrentStroke rebuilds the marker times, the range and the Mogre
 * tracks, and keeps the playback position at the same point relative to the stroke's markers.
 * While Play is set, OnFrame advances time scaled by TimeScale and passed through the pause
 * controller, then loops or stops at the end of the selection. Step, GoToMarker and
 * NavigateMarkers stop playback and jump. A slave controller can be chained so its progress
 * follows this one, shifted by the impact-time offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mogre;

namespace PuttVis3D
{
    using Time = System.Single;

    internal class AnimationController
    {
        private float _animationProgress = 0f;
        /// <summary>
        /// The value is clamped into the animation range. Only a real change updates the scene,
        /// cancels any running pause and raises the event, so assigning the same value again does
        /// nothing. OnFrame writes the backing field directly, so its own steps do not abort the
        /// pause.
        /// </summary>
        public float AnimationProgress { 
            get { return _animationProgress; }
            set {
                var clampedValue = _animationRange.ClampTime(value);
                if (clampedValue != _animationProgress)
                {
                    _animationProgress = clampedValue;
                    UpdateAllAnimations();
                    _pauseController.AbortPause();
                    OnAnimationProgressChanged();
                }
            }
        }
        public event EventHandler AnimationProgressChanged;
        protected void OnAnimationProgressChanged()
        {
            if (AnimationProgressChanged != null)
                AnimationProgressChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Recomputed by UpdateAllAnimations. It is null before a stroke is initialized, and also
        /// when the stroke has no samples.
        /// </summary>
        public Sample CurrentSample { get; private set; }

        private TimeRange _animationRange;
        public TimeRange AnimationRange { get { return _animationRange; } }
        public event EventHandler AnimationRangeChanged;
        protected void OnAnimationRangeChanged()
        {
            if (AnimationRangeChanged != null)
                AnimationRangeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The sub-range that playback runs within and loops over. The CurrentStroke setter resets
        /// it to the full animation range by writing the field directly, then raises
        /// SelectedRangeChanged at the end.
        /// </summary>
        private TimeRange _selectedRange;
        public void SetSelection(MarkerType start, MarkerType end)
        {
            // MarkerType.Other means the stroke's first or last sample; if a named marker is
            // missing the selection is left unchanged.
            var startSample = start == MarkerType.Other ? _currentStroke.ListOfSamples.First() : _currentStroke.FindMarkedSample(start);
            var endSample = end == MarkerType.Other ? _currentStroke.ListOfSamples.Last() : _currentStroke.FindMarkedSample(end);
            if (startSample != null && endSample != null)
                SelectedRange = new TimeRange(startSample.Time, endSample.Time);
        }
        public TimeRange SelectedRange
        {
            get { return _selectedRange; }
            set
            {
                // The value is clamped to the animation range before the comparison, so a
                // selection that reaches past either end is cut back. The event fires only if the
                // clamped value differs.
                var newValue = value.ClampTo(_animationRange);
                if (!newValue.Equals(_selectedRange))
                {
                    _selectedRange = newValue;
                    OnSelectedRangeChanged();
                }
            }
        }
        public event EventHandler SelectedRangeChanged;
        protected void OnSelectedRangeChanged()
        {
            if (SelectedRangeChanged != null)
                SelectedRangeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Factor applied to real frame time. With 0.25, a 0.04 s frame advances progress by 0.01
        /// s. The setter keeps the pause controller's copy in sync.
        /// </summary>
        private float _timeScale = 0.25f;
        public float TimeScale
        {
            get { return _timeScale; }
            set { _timeScale = value; _pauseController.TimeScale = value; }
        }

        public float SampleFrequency { get; private set; }

        private bool _play = false;
        public bool Play {
            get { return _play; }
            set { if (value != _play) { _play = value; OnPlayChanged(); } }
        }
        public event EventHandler PlayChanged;
        protected void OnPlayChanged()
        {
            if (PlayChanged != null)
                PlayChanged(this, EventArgs.Empty);
        }

        public bool AutoLoop { get; set; }

        /// <summary>
        /// Wait at the selection end before jumping back to its start when AutoLoop is on. It is
        /// counted down in real seconds, before TimeScale is applied.
        /// </summary>
        public const Time AutoLoopPauseDuration = 0.5f;
        private Time _autoLoopPauseRemaining = 0f;

        /// <summary>
        /// False until a stroke has been set. While false, UpdateAllAnimations, OnFrame, Step and
        /// NavigateMarkers do nothing.
        /// </summary>
        private bool _initialized = false;

        /// <summary>
        /// Distinct times of the markers from Start through End, in ascending order.
        /// NavigateMarkers uses them.
        /// </summary>
        private IList<Time> _markerTimes;

        private SceneManager _sceneManager;
        /// <summary>
        /// A set, so registering the same object twice keeps it once.
        /// </summary>
        private HashSet<IAnimableObject> _animableObjects = new HashSet<IAnimableObject>();
        private Animation _mogreAnimation;

        private PauseController _pauseController = new PauseController();

        public AnimationController(SceneManager sceneManager)
        {
            _sceneManager = sceneManager;
            // The animation starts with length 0 under a unique name. Its length and tracks are
            // filled in when a stroke is assigned. UnInitializeAnimation then puts every field
            // into its empty state.
            _mogreAnimation = sceneManager.CreateAnimation(Utility.UniqueString, 0);

            _mogreAnimation.SetInterpolationMode(Animation.InterpolationMode.IM_LINEAR);
            _mogreAnimation.SetRotationInterpolationMode(Animation.RotationInterpolationMode.RIM_LINEAR);

            UnInitializeAnimation();
        }

        /// <summary>
        /// Objects are only given tracks when CurrentStroke is set, so an object added afterwards
        /// is updated per sample but has no tracks until the next stroke.
        /// </summary>
        public void AddAnimableObject(IAnimableObject obj)
        {
            if (obj != null)
                _animableObjects.Add(obj);
        }

        private void InitializeMarkerTimes(Stroke s)
        {
            var markerTimes = new SortedList<Time, int>(5); // Singular markers only.
            // Loops over the enum values from Start to End inclusive, so it depends on their
            // numeric order. Markers missing from the stroke are skipped. Two markers on the same
            // time are kept once, because SortedList keys must be unique.
            for (var marker = MarkerType.Start; marker <= MarkerType.End; ++marker)
            {
                var sample = s.FindMarkedSample(marker);
                if (sample != null && !markerTimes.ContainsKey(sample.Time))
                    markerTimes.Add(sample.Time, 0);
            }
            _markerTimes = markerTimes.Keys;
        }

        /// <summary>
        /// Padding kept before the Start marker and after the End marker when the range is cut to
        /// them.
        /// </summary>
        public const Time MaximumDurationBeforeAndAfterEnd = 0.2f;
        private Stroke _currentStroke;
        private AnimationController _slave = null;
        /// <summary>
        /// Slave impact time minus master impact time. It is added to this progress to get the
        /// slave's progress.
        /// </summary>
        private Time _slaveTimeOffset = 0f;
        private void CalculateAndSetAnimationRange(Stroke stroke)
        {
            // Calculate range.
            var length = _slave == null ? stroke.AnimationLength : System.Math.Max(stroke.AnimationLength, _slave.AnimationRange.LastTime - _slaveTimeOffset);
            var startMarker = stroke.FindMarkedSample(MarkerType.Start);
            var endMarker = stroke.FindMarkedSample(MarkerType.End);
            // Example: Start at 1.0, End at 3.0 and length 4.0 give a range of 0.8 to 3.2. Start
            // at 0.1 gives a first time of 0, not -0.1.
            _animationRange = new TimeRange(startMarker == null ? 0f : System.Math.Max(0f, startMarker.Time - MaximumDurationBeforeAndAfterEnd),
                                            endMarker == null ? length : System.Math.Min(length, endMarker.Time + MaximumDurationBeforeAndAfterEnd));
            OnAnimationRangeChanged();
        }

        public Stroke CurrentStroke
        {
            get { return _currentStroke; }
            set
            {
                // Returning here leaves the previous stroke and every field untouched.
                if (value.Header.Frequency == 0f) // Do not want to divide by zero.
                    return;

                // The current progress is expressed relative to the old stroke's markers, so
                // playback resumes at the same phase of the new stroke. With no previous stroke,
                // or a time outside all markers, it defaults to the Start marker.
                var oldPerceivedTime = new PerceivedTime(MarkerType.Start);
                if (_currentStroke != null)
                {
                    var result = PerceivedTime.FromRecordTime(AnimationProgress, _currentStroke);
                    if (result != null)
                        oldPerceivedTime = result;
                }

                _currentStroke = value;

                SampleFrequency = value.Header.Frequency;
                InitializeMarkerTimes(value);

                CalculateAndSetAnimationRange(value);

                // The range must be recalculated first so that the clamp uses the new stroke's
                // bounds. The selection is then reset by field, without an event until the end of
                // the setter.
                AnimationProgress = oldPerceivedTime.ToRecordTime(value);
                _selectedRange = _animationRange;

                // Existing pauses are keyed by the old stroke's marker times, so they are dropped.
                ClearPauses();

                // Initialize Mogre animations.
                _mogreAnimation.DestroyAllTracks();
                // The animation state is destroyed and recreated so that it picks up the new
                // length.
                _mogreAnimation.Length = value.AnimationLength;
                if (_sceneManager.HasAnimationState(_mogreAnimation.Name))
                    _sceneManager.DestroyAnimationState(_mogreAnimation.Name);
                var mogreAnimState = _sceneManager.CreateAnimationState(_mogreAnimation.Name);
                mogreAnimState.Loop = false;
                mogreAnimState.Enabled = true;

                // Each object adds its own tracks. The delegate sums the node, numeric and vertex
                // tracks at call time, so it counts the tracks added by earlier objects.
                foreach (var obj in _animableObjects)
                    obj.InitializeAnimation(value, _mogreAnimation, () =>
                        (ushort)(_mogreAnimation.NumNodeTracks + _mogreAnimation.NumNumericTracks + _mogreAnimation.NumVertexTracks));

                _initialized = true;
                UpdateAllAnimations(); // Need to do this once, to let the animable objects be updated.

                OnCurrentStrokeChanged();
                OnSelectedRangeChanged();
            }
        }
        public event EventHandler CurrentStrokeChanged;
        protected void OnCurrentStrokeChanged()
        {
            if (CurrentStrokeChanged != null)
                CurrentStrokeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets to the empty state. AutoLoop is switched back on and both ranges collapse to
        /// 0..0. Setting AnimationProgress to 0 raises its event only if it was not already 0.
        /// Because _initialized is now false, the scene is not updated. The Mogre tracks are not
        /// destroyed here.
        /// </summary>
        public void UnInitializeAnimation()
        {
            _initialized = false;
            SampleFrequency = 0f;
            AutoLoop = true;
            _slaveTimeOffset = 0f;
            
            _currentStroke = null;
            _animationRange = new TimeRange(0f, 0f);
            _selectedRange = new TimeRange(0f, 0f);
            CurrentSample = null;

            AnimationProgress = 0;

            OnCurrentStrokeChanged();
            OnAnimationRangeChanged();
            OnSelectedRangeChanged();
        }

        private void UpdateAllAnimations()
        {
            if (_initialized)
            {
                // Moves the Mogre animation to the progress time, then hands the matching sample
                // to each object for per-sample updates.
                _sceneManager.GetAnimationState(_mogreAnimation.Name).TimePosition = _animationProgress;
                CurrentSample = FindSampleOrInterpolate(_currentStroke.ListOfSamples, _animationProgress);
                foreach (var obj in _animableObjects)
                    obj.UpdateAnimation(CurrentSample);
            }
        }

        /// <summary>
        /// Scans the samples in array order and relies on ascending times. An exact match returns
        /// that sample. A time before the first sample returns the first, after the last returns
        /// the last, and an empty array returns null. Otherwise the two neighbours are
        /// interpolated; for example, 0.015 between samples at 0.01 and 0.02.
        /// </summary>
        private static Sample FindSampleOrInterpolate(Sample[] listOfSamples, Time time)
        {
            Sample s0 = null, s1 = null;
            foreach (var s in listOfSamples)
            {
                if (s.Time == time)
                    return s;
                else if (s.Time > time)
                {
                    s1 = s;
                    break;
                }
                else
                    s0 = s;
            }
            if (s0 == null)
            {
                if (s1 == null)
                    return null;
                else
                    return listOfSamples.First();
            }
            else if (s1 == null)
                return listOfSamples.Last();
            else
                return Sample.InterpolateSamples(s0, s1, time);
        }

        /// <summary>
        /// Takes the real seconds elapsed since the last rendered frame.
        /// </summary>
        public void OnFrame(Single secondsSinceLastFrame)
        {
            if (!_initialized)
                return;

            if (Play)
            {
                var effectiveDeltaTime = secondsSinceLastFrame;

                // While the loop pause counts down, animation time stands still. Any part of the
                // frame left after the pause ends is played from the selection start. Example: 0.1
                // s remaining and a 0.25 s frame rewind, then advance by 0.15 s of real time.
                if (_autoLoopPauseRemaining > 0f)
                {
                    if (_autoLoopPauseRemaining <= effectiveDeltaTime)
                    {
                        effectiveDeltaTime -= _autoLoopPauseRemaining;
                        _autoLoopPauseRemaining = 0f;
                        // Go back to start of stroke.
                        _animationProgress = _selectedRange.FirstTime;
                        OnRewind();
                    }
                    else
                    {
                        _autoLoopPauseRemaining -= effectiveDeltaTime;
                        effectiveDeltaTime = 0f;
                    }
                }

                var dT = effectiveDeltaTime * _timeScale;
                // The pause controller returns the step actually applied, given the current
                // progress.
                dT = _pauseController.CheckPause(_animationProgress, dT);
                _animationProgress += dT;

                // Overshooting the selection end is clamped. With AutoLoop the loop pause then
                // starts; otherwise playback stops. Progress below the start, as with a negative
                // TimeScale, is only clamped and never loops.
                if (_animationProgress > _selectedRange.LastTime)
                {
                    _animationProgress = _selectedRange.LastTime;
                    if (AutoLoop)
                        _autoLoopPauseRemaining = AutoLoopPauseDuration;
                    else
                        Play = false;
                }
                else if (_animationProgress < _selectedRange.FirstTime)
                    _animationProgress = _selectedRange.FirstTime;

                UpdateAllAnimations();
                // Raised on every playing frame, which also moves a chained slave.
                OnAnimationProgressChanged();
            }
        }
        public event EventHandler Rewind;
        protected void OnRewind()
        {
            if (Rewind != null)
                Rewind(this, EventArgs.Empty);
        }
        public void Step(bool forward)
        {
            if (!_initialized)
                return;

            // The step lands on the next whole sample index in its direction; at 100 Hz, time 0.234
            // (23.4) steps forward to sample 24, time 0.24, and back to sample 23.
            var currentAsSampleNo = _animationProgress * SampleFrequency;
            var direction = forward ? 1 : -1;
            var newAsSampleNo = Convert.ToInt32(System.Math.Round(currentAsSampleNo));
            // A tolerance of 1e-3 samples means progress already on a sample moves a whole index.
            // For example, 23.0 steps to 24 or 22, and never stays on 23.
            if ((newAsSampleNo - currentAsSampleNo) * direction < 1e-3f)
                newAsSampleNo += direction;
            // SampleFrequency is non-zero here, because the stroke setter rejects zero and
            // _initialized guards the empty state.
            var newTime = newAsSampleNo / SampleFrequency;

            Play = false;
            AnimationProgress = newTime;
        }
        public void GoToMarker(MarkerType marker)
        {
            var sample = _currentStroke.FindMarkedSample(marker);
            // A marker missing from the stroke leaves both progress and the play state unchanged.
            if (sample != null)
            {
                Play = false;
                AnimationProgress = sample.Time;
            }
        }

        public void NavigateMarkers(bool next)
        {
            if (!_initialized)
                return;

            if (_markerTimes.Count < 1)
                return;

            var relevantTime = _animationProgress;
            // If no marker lies strictly after (or before) the current time, the seek wraps to the
            // first marker going forward or the last going back. Example: with markers at 1.0 and
            // 2.0 and progress at 2.0, moving forward goes to 1.0.
            var markerTimeToSeekTowards = next ? _markerTimes.First() : _markerTimes.Last();

            if (next)
            {
                for (int i = 0; i < _markerTimes.Count; ++i)
                {
                    var markerTime = _markerTimes[i];
                    if (markerTime > relevantTime)
                    {
                        markerTimeToSeekTowards = markerTime;
                        break;
                    }
                }
            }
            else
            {
                for (int i = _markerTimes.Count - 1; i >= 0; --i)
                {
                    var markerTime = _markerTimes[i];
                    if (markerTime < relevantTime)
                    {
                        markerTimeToSeekTowards = markerTime;
                        break;
                    }
                }
            }

            Play = false;
            // The setter clamps to the animation range, so a marker outside it lands on the range
            // edge.
            AnimationProgress = markerTimeToSeekTowards;
        }

        /// <summary>
        /// Any running pause is aborted before the list is emptied.
        /// </summary>
        public void ClearPauses() { _pauseController.AbortPause(); _pauseController.ListOfPauses.Clear(); }
        public void AddPause(MarkerType startMarker, Time length)
        {
            // MarkerType.Other is rejected. Pauses are keyed by the marker's sample time, and the
            // length is given in animation seconds.
            if (startMarker == MarkerType.Other)
                return;
            var sample = _currentStroke.FindMarkedSample(startMarker);
            if (sample != null)
                _pauseController.ListOfPauses.Add(sample.Time, length);
        }

        /// <summary>
        /// Subscribing ties the slave's progress to this one, shifted by the impact-time offset;
        /// a former slave is unsubscribed first; setting null unsubscribes and resets the offset to 0.
        /// </summary>
        public AnimationController Slave
        {
            get { return _slave; }
            set
            {
                if (value != null)
                {
                    // Recursing with null first detaches any previous slave's handlers. Then a
                    // stroke change on either side recomputes the offset, and this progress or the
                    // slave's stroke changing re-applies the shifted progress.
                    Slave = null;
                    _slave = value;
                    CurrentStrokeChanged += UpdateSlaveTimeOffset;
                    _slave.CurrentStrokeChanged += UpdateSlaveTimeOffset;
                    _slave.CurrentStrokeChanged += SetSlaveProgress;
                    AnimationProgressChanged += SetSlaveProgress;
                    UpdateSlaveTimeOffset(this, EventArgs.Empty);
                }
                else if (_slave != null)
                {
                    CurrentStrokeChanged -= UpdateSlaveTimeOffset;
                    _slave.CurrentStrokeChanged -= UpdateSlaveTimeOffset;
                    _slave.CurrentStrokeChanged -= SetSlaveProgress;
                    AnimationProgressChanged -= SetSlaveProgress;
                    _slave = null;
                    // With _slave null the offset computes to 0, and the range returns to this
                    // stroke's own length.
                    UpdateSlaveTimeOffset(this, EventArgs.Empty);
                }
            }
        }

        private void UpdateSlaveTimeOffset(object sender, EventArgs e)
        {
            if (_currentStroke != null)
            {
                _slaveTimeOffset = CalculateSlaveTimeOffset(this, _slave);
                // The range is recalculated because its end depends on the slave and the offset.
                CalculateAndSetAnimationRange(_currentStroke);
                UpdateAllAnimations();
            }
        }

        /// <summary>
        /// Returns 0 if either controller, either stroke or either Impact marker is missing.
        /// Example: master impact at 1.5 and slave impact at 2.0 give 0.5, so master time 1.5
        /// drives the slave to 2.0 and both show impact together.
        /// </summary>
        private static Time CalculateSlaveTimeOffset(AnimationController master, AnimationController slave)
        {
            if (master == null || slave == null)
                return 0f;
            if (master.CurrentStroke == null || slave.CurrentStroke == null)
                return 0f;

            var masterImpactTime = master.CurrentStroke.FindMarkedSample(MarkerType.Impact);
            var slaveImpactTime = slave.CurrentStroke.FindMarkedSample(MarkerType.Impact);

            if (masterImpactTime == null || slaveImpactTime == null)
                return 0f;

            return slaveImpactTime.Time - masterImpactTime.Time;
        }

        private void SetSlaveProgress(object sender, EventArgs e)
        {
            // The slave's setter clamps to its own range, and only a changed value updates it.
            _slave.AnimationProgress = _animationProgress + _slaveTimeOffset;
        }
    }
}
