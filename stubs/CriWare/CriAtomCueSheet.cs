// Stand-in for CRI ADX2's CriAtomCueSheet: a registered cue sheet (name and its ACB/AWB files).
public class CriAtomCueSheet
{
	public string name = "";
	public string acbFile = "";
	public string awbFile = "";
}
