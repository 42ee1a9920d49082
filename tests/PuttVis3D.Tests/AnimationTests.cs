/*
 * Check an AnimationController's playback rules against the second stroke of Anna.xml, each test
 * on a fresh controller and scene manager so no state is shared between tests. Controller(time)
 * assigns the stroke before the time. The frame-driven tests set Play and then feed OnFrame the
 * elapsed real seconds, which TimeScale turns into stroke seconds. Tests that need a changed
 * stroke edit the sample times of a freshly parsed copy and set ListOfSamples again before handing
 * it over. Event subscriptions are checked by reading the delegates with Harness.Get.
 */
using Mogre;
using Xunit;

namespace PuttVis3D.Tests
{
    /// <summary>Rules of playback: an AnimationController on Anna's stroke #2 (markers at 0.1, 0.4, 0.7, 0.9 s; 20 Hz).</summary>
    [Collection("Program data")]
    public class AnimationTests
    {
        /// <summary>
        /// Parses the file on every call, so each test gets stroke objects of its own that it can
        /// change without touching other controllers.
        /// </summary>
        static Stroke Stroke() => PuttLabXmlFile.ParseFile(Harness.DataFile("Anna.xml")).ListOfStrokes[1];
        static AnimationController Controller(float time)
        {
            var ac = new AnimationController(new Root("none").CreateSceneManager(SceneType.ST_GENERIC)) { CurrentStroke = Stroke() };
            ac.AnimationProgress = time;
            return ac;
        }

        [Fact]
        public void TimeBetweenSamplesInterpolatesTheirValues()
        {
            var ac = Controller(0.1f);
            Assert.Equal(MarkerType.Start, ac.CurrentSample.Marker);
            ac.AnimationProgress = 0.11f; // a fifth from face 0.74 / x1 59.9 to face 0.95 / x1 85.7
            Assert.Equal(MarkerType.Other, ac.CurrentSample.Marker);
            // 0.11 s lies a fifth of the 50 ms step past the 0.1 s sample: 0.74 + 0.2 × 0.21 =
            // 0.782 and 59.9 + 0.2 × 25.8 = 65.06.
            Assert.Equal(0.782f, ac.CurrentSample.FaceAngle, 4);
            Assert.Equal(65.06f, ac.CurrentSample.X1, 3);
        }

        /// <summary>
        /// Forward from the last marker, 0.9 s, wraps to the first, 0.1 s; back from the first
        /// wraps to the last; back from 0.5 s, between markers, lands on 0.4 s.
        /// </summary>
        [Theory]
        [InlineData(true, 0.1f, 0.4f)]
        [InlineData(true, 0.9f, 0.1f)]
        [InlineData(false, 0.1f, 0.9f)]
        [InlineData(false, 0.5f, 0.4f)]
        public void MarkerNavigationGoesToTheNextMarkerAndWraps(bool next, float from, float expected)
        {
            var ac = Controller(from);
            ac.NavigateMarkers(next);
            Assert.Equal(expected, ac.AnimationProgress);
        }

        [Theory]
        [InlineData(true, 0.25f)]
        [InlineData(false, 0.2f)]
        public void StepLandsOnTheNextWholeSampleInItsDirection(bool forward, float expected)
        {
            var ac = Controller(0.234f); // sample 4.68
            // From sample 4.68, forward rounds up to sample 5, which is 0.25 s, and backward
            // rounds down to sample 4, which is 0.2 s.
            ac.Step(forward);
            Assert.Equal(expected, ac.AnimationProgress, 5);
        }

        [Fact]
        public void PauseHoldsAtItsMarkerForItsLengthInRealTime()
        {
            var ac = Controller(0.6f);
            ac.TimeScale = 0.5f;
            ac.AddPause(MarkerType.Impact, 1f);
            ac.Play = true;
            ac.OnFrame(0.4f); // reaches impact after 0.2 s, 0.2 s of the pause spent
            Assert.Equal(0.7f, ac.AnimationProgress, 5);
            // This frame brings the pause to 0.9 s of its 1 s, so progress stays on impact.
            ac.OnFrame(0.7f);
            Assert.Equal(0.7f, ac.AnimationProgress, 5);
            ac.OnFrame(0.3f); // 0.1 s pause left, then 0.2 s at half speed
            Assert.Equal(0.8f, ac.AnimationProgress, 5);
        }

        [Fact]
        public void PauseWithoutLengthIsPassedOver()
        {
            var ac = Controller(0.6f);
            ac.TimeScale = 1f;
            ac.AddPause(MarkerType.Impact, 0f);
            ac.Play = true;
            // With a zero-length pause, 0.2 s at full speed from 0.6 s runs straight past impact
            // at 0.7 s and on to 0.8 s.
            ac.OnFrame(0.2f);
            Assert.Equal(0.8f, ac.AnimationProgress, 5);
        }

        [Fact]
        public void SlaveSetAfterLoadingFollowsAtTheImpactOffsetAndAFormerSlaveIsLetGo()
        {
            var (master, slave, next) = (Controller(0.5f), Controller(0.5f), Controller(0.5f));
            var later = Stroke(); // impact at 0.9 s
            foreach (var sample in later.ListOfSamples)
                sample.Time += 0.2f;
            // Setting the list again after its times change is how these tests make the stroke
            // take up the new times; the stroke-change test below does the same.
            later.ListOfSamples = later.ListOfSamples;
            slave.CurrentStroke = later;
            master.Slave = slave;
            // The master is 0.1 s before its impact at 0.7 s, so the slave is put 0.1 s before its
            // own impact at 0.9 s, which gives 0.8 s.
            master.AnimationProgress = 0.6f;
            Assert.Equal(0.8f, slave.AnimationProgress, 5);
            master.Slave = next;
            // After the switch, nothing listens to the old slave's stroke changes any more, and
            // the master's progress event has exactly one handler, not one for each slave it has
            // had.
            Assert.Null(Harness.Get<System.EventHandler>(slave, "CurrentStrokeChanged"));
            Assert.Single(Harness.Get<System.EventHandler>(master, "AnimationProgressChanged").GetInvocationList());
        }

        [Fact]
        public void BallRollsTenTurnsPerSecondAfterImpact()
        {
            var sceneManager = new Root("none").CreateSceneManager(SceneType.ST_GENERIC);
            var ball = new GolfBall(sceneManager, false);
            var ac = new AnimationController(sceneManager);
            ac.AddAnimableObject(ball);
            ac.CurrentStroke = Stroke();
            var node = Harness.Get<SceneNode>(ball, "_sceneNode");
            foreach (var turns in new[] { 0.125f, 1.375f }) // impact at 0.7 s
            {
                // At ten turns per second, 0.0125 s past impact is 0.125 turns, 45 degrees about
                // Y, and 0.1375 s is 1.375 turns, a full turn plus 135 degrees; the ball's X axis
                // must end within 0.02 of that direction.
                ac.AnimationProgress = 0.7f + turns / 10;
                var expected = new Quaternion(new Radian(turns * 2 * (float)System.Math.PI), Vector3.UNIT_Y) * Vector3.UNIT_X;
                Assert.True((node.Orientation * Vector3.UNIT_X - expected).Length < 0.02f, $"{turns} turns");
            }
        }

        [Theory]
        [InlineData(0.46f, 0.92f)] // a fifth of the way from backswing end to impact
        [InlineData(0.05f, 0.15f)] // 0.05 s before start
        [InlineData(0.95f, 1.85f)] // 0.05 s after end
        public void ChangingStrokeKeepsThePhaseRelativeToMarkers(float time, float expected)
        {
            var ac = Controller(time);
            var slower = Stroke(); // markers at 0.2, 0.8, 1.4, 1.8 s
            foreach (var sample in slower.ListOfSamples)
                sample.Time *= 2;
            slower.ListOfSamples = slower.ListOfSamples;
            // 0.46 s is a fifth of the way from 0.4 to 0.7 s, which maps to 0.8 + 0.2 × 0.6 = 0.92
            // s; outside the markers the 0.05 s offset is kept unscaled, giving 0.2 − 0.05 = 0.15
            // and 1.8 + 0.05 = 1.85.
            ac.CurrentStroke = slower;
            Assert.Equal(expected, ac.AnimationProgress, 5);
        }

        [Theory]
        [InlineData(true, 0.2f, true)] // waits 0.5 s at the end, then 0.1 s from the start
        [InlineData(false, 0.9f, false)]
        public void EndOfSelectionLoopsAfterAPauseOrStops(bool autoLoop, float expected, bool playing)
        {
            var ac = Controller(0.85f);
            ac.SetSelection(MarkerType.Start, MarkerType.End);
            ac.TimeScale = 1f;
            ac.AutoLoop = autoLoop;
            ac.Play = true;
            // From 0.85 s the selection's end at 0.9 s is reached in the first frame. With
            // auto-loop, the remaining frames go to the pause and then to playing from the start.
            // Without it, playback stops on the end marker and Play turns false.
            foreach (var seconds in new[] { 0.1f, 0.3f, 0.3f })
                ac.OnFrame(seconds);
            Assert.Equal(expected, ac.AnimationProgress, 5);
            Assert.Equal(playing, ac.Play);
        }
    }
}
