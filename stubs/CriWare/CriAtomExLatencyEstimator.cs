// Stand-in for CRI ADX2's CriAtomExLatencyEstimator: a silent device has no output latency, so the
// estimate is done at once with 0 ms once the module is up.
public static class CriAtomExLatencyEstimator
{
	public enum Status { Stop, Processing, Done, Error }

	public struct Info
	{
		public Status status;
		public uint estimated_latency;
	}

	static Status s_Status = Status.Stop;

	public static void InitializeModule()
	{
		s_Status = Status.Done;
	}

	public static void FinalizeModule()
	{
		s_Status = Status.Stop;
	}

	public static Info GetCurrentInfo()
	{
		Info info = new Info();
		info.status = s_Status;
		info.estimated_latency = 0;
		return info;
	}
}
