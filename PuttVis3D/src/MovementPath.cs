/*
 * Draws the putter path of one stroke as a pipe through the sample positions from the Start marker
 * up to the End marker. It reveals the pipe section by section as the animation time passes.
 * InitializeAnimation rebuilds the pipe together with a list of sample times, one per centre
 * point, and UpdateAnimation reads that list to switch each section's material. The visibility
 * flag is kept apart from the pipe, so a rebuilt pipe takes it over.
 */
using System;
using System.Collections.Generic;
using Mogre;


namespace PuttVis3D
{
    class MovementPath : BaseSceneObject, IAnimableObject
    {
        private readonly SceneManager _sceneMgr;

        private readonly SceneNode _sceneNode;
        private readonly String _objectName;
        private ManualObject _pipePlot;
        private readonly bool _isComparisonObject;
        /// <summary>
        /// Entry k holds the time of the k-th centre point, in the order the points are given to
        /// the pipe.
        /// </summary>
        private IList<float> _mapPipeSegmentToAnimationTime;

        private bool _visible = true;

        public MovementPath(SceneManager sm, bool isComparisonObject)
        {
            _sceneMgr = sm;
            _sceneNode = _sceneMgr.RootSceneNode.CreateChildSceneNode();
            _objectName = Utility.UniqueString;
            _isComparisonObject = isComparisonObject;

            // Starts hidden; _visible is true only until this line.
            Visible = false;
        }

        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            Sample[] sampleArray = stroke.ListOfSamples;
            int lengthOfSampleArray = sampleArray.Length;

            var listOfPipeSegmentCenterPoints = new List<Vector3>(lengthOfSampleArray);
            _mapPipeSegmentToAnimationTime = new List<float>(lengthOfSampleArray);

            bool inStroke = false;
            for (int i = 0; i < lengthOfSampleArray; i++)
            {
                var sample = sampleArray[i];

                // The loop stops before adding the End sample, samples before Start are skipped,
                // and without a Start marker the list stays empty.
                if (sample.Marker == MarkerType.End)
                {
                    break;
                }
                else if (sample.Marker == MarkerType.Start)
                {
                    inStroke = true;
                }

                if (inStroke)
                {
                    listOfPipeSegmentCenterPoints.Add(sample.A);
                    _mapPipeSegmentToAnimationTime.Add(sample.Time);
                }
            }

            // The former pipe is detached and destroyed by its fixed name before a new one with
            // the same name is created.
            _sceneNode.DetachAllObjects();

            if (_sceneMgr.HasManualObject(_objectName))
            {
                _sceneMgr.DestroyManualObject(_objectName);
            }

            // Comparison paths are drawn blue, the others yellow.
            _pipePlot = MeshCreator.PipePlot(_objectName, "vertexColor", _isComparisonObject ? ColourValue.Blue : Utility.Yellow, 16, 2f, false, listOfPipeSegmentCenterPoints);
            _pipePlot.Visible = _visible;
            _sceneNode.AttachObject(_pipePlot);
        }

        public void UpdateAnimation(Sample sample)
        {
            float time = sample.Time;
            for (uint sectionCount = _pipePlot.NumSections, i = 0; i < sectionCount; i++)
            {
                var pipeSegment = _pipePlot.GetSection(i);
                // Section i shows once the time reaches point i+1; e.g. with points at 0.0, 0.1
                // and 0.2 s, at 0.15 s only section 0 is shown.
                string materialName = time >= _mapPipeSegmentToAnimationTime[(int)i + 1] ? "vertexColor" : "invisible";
                pipeSegment.SetMaterialName(materialName);
            }
        }

        public override bool Visible
        {
            get { return _visible; }
            set
            {
                _sceneNode.SetVisible(value);
                _visible = value;
            }
        }
    }
}
