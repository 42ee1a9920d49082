namespace Microsoft.Expression.Encoder.Devices { public partial class EncoderDevice { } }
namespace Microsoft.Expression.Encoder.Live { public partial class LiveJob { } }
namespace Microsoft.Expression.Encoder.Profiles { public partial class Dummy { } }
