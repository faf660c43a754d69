namespace GameDefine
{
	// Each code's message type is in SocketDriver.Messages; the answer comes back under the same code.
	public enum OptCode
	{
		RequestServerTime_C2S = 1,
		UploadEndlessScore_C2S,
		UploadCollectCount_C2S,
		QueryLadder_C2S,
		QueryArenaEvent_C2S,
		RequestArenaAward_C2S,
		QueryBundleVersion_C2S,
	}
}
