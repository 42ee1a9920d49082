// A stand-in for Microsoft Expression Encoder 4's output settings (Microsoft.Expression.Encoder and
// .Profiles), for running on Linux. They keep what the program sets; the stand-in's LiveJob uses the
// first video stream's size as the size of the frames it writes, and nothing else of them.
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Expression.Encoder.Profiles;

namespace Microsoft.Expression.Encoder
{
    /// <summary>
    /// Each enum here has only the one value the program sets; the library's enums offer further
    /// choices.
    /// </summary>
    public enum VideoComplexity { Fastest }
    public enum ResizeQuality { High }
    public enum DeinterlaceMode { ProgressiveSourceProgressiveOutput }

    public class WindowsMediaOutputFormat
    {
        /// <summary>Null records no audio.</summary>
        public WmaAudioProfile AudioProfile { get; set; }
        public AdvancedVC1VideoProfile VideoProfile { get; set; }
    }
}

namespace Microsoft.Expression.Encoder.Profiles
{
    public enum AudioCodec { WindowsMediaV2 }
    public enum DifferentialQuantization { Off }
    public enum MotionSearchRange { Unlimited }
    public enum AdaptiveDeadZone { Off }
    public enum MotionChromaSearch { Partial }
    public enum MotionMatchMethod { Gradient }
    public enum VC1OutputMode { Progressive }
    public enum MotionVectorCost { Medium }

    public class ConstantBitrate
    {
        public ConstantBitrate(int kbps, bool isTwoPass, TimeSpan bufferWindow)
        {
            Bitrate = kbps;
            IsTwoPass = isTwoPass;
            BufferWindow = bufferWindow;
        }

        public int Bitrate { get; }
        public bool IsTwoPass { get; }
        public TimeSpan BufferWindow { get; }
    }

    public class WmaAudioProfile
    {
        public AudioCodec Codec { get; set; }
        public int Channels { get; set; }
        public int BitsPerSample { get; set; }
        public int SamplesPerSecond { get; set; }
        public ConstantBitrate Bitrate { get; set; }
    }

    public class VideoStream
    {
        public VideoStream(ConstantBitrate bitrate, Size size)
        {
            Bitrate = bitrate;
            Size = size;
        }

        public ConstantBitrate Bitrate { get; }
        public Size Size { get; }
    }

    public class VideoStreamCollection : List<VideoStream>
    {
        public void Add(ConstantBitrate bitrate, Size size) => Add(new VideoStream(bitrate, size));
    }

    public class AdvancedVC1VideoProfile
    {
        public DifferentialQuantization DifferentialQuantization { get; set; }
        public bool InLoopFilter { get; set; }
        public MotionSearchRange MotionSearchRange { get; set; }
        public int BFrameCount { get; set; }
        public bool SmoothStreaming { get; set; }
        public AdaptiveDeadZone AdaptiveDeadZone { get; set; }
        public bool AdaptiveGop { get; set; }
        public bool ClosedGop { get; set; }
        public bool DenoiseFilter { get; set; }
        public TimeSpan KeyFrameDistance { get; set; }
        public MotionChromaSearch MotionChromaSearch { get; set; }
        public MotionMatchMethod MotionMatchMethod { get; set; }
        public bool NoiseEdgeRemovalFilter { get; set; }
        public bool OptimizeForAnimation { get; set; }
        public VC1OutputMode OutputMode { get; set; }
        public bool OverlapSmoothingFilter { get; set; }
        public MotionVectorCost MotionVectorCost { get; set; }
        public VideoComplexity Complexity { get; set; }
        public bool AutoFit { get; set; }
        public bool Force16Pixels { get; set; }
        /// <summary>0 keeps the source's frame rate.</summary>
        public double FrameRate { get; set; }
        public bool SeparateFilesPerStream { get; set; }
        public int NumberOfEncoderThreads { get; set; }
        public VideoStreamCollection Streams { get; } = new VideoStreamCollection();
    }
}
