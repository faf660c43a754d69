/*
 * Unit tests for standalone game scripts: billing-plugin queries, a one-shot countdown, a protobuf
 * message, weighted train parts, effect spawning, asset swapping, the hold button and the leaf
 * animation. Scene-based tests start from Scene.Reset and step frames by hand.
 */
using System.Collections.Generic;
using System.IO;
using com.plugin.blendiap;
using DotaProto;
using ProtoBuf;
using UnityEngine;
using Xunit;

public class ScriptTests
{
	[Fact]
	public void IAPStyleAsksTheBillingPluginByItsJavaClassName()
	{
		BlendIAP plugin = BlendIAP.instance = new BlendIAP();
		// With no list set on the plugin the revive list is 110 and 111; a dash-separated string
		// such as "110-111-112" is split into numbers.
		Assert.Equal(new[] { 110, 111 }, IAPStyle.getRevivePayList());
		plugin.revivePayList = "110-111-112";
		Assert.Equal(new[] { 110, 111, 112 }, IAPStyle.getRevivePayList());
		plugin.weChat = 2;
		// A weChat value of 2 does not count as WeChat payment.
		Assert.False(IAPStyle.isWeChatPay());
		IAPStyle.toast("hello");
		Assert.Equal("hello", plugin.lastToast);
		Assert.False(IAPStyle.checkApk());
	}

	[Fact]
	public void LeftTimeObjectFiresOnceWhenTimeRunsOut()
	{
		int fired = 0;
		// 1 second: 0.6 leaves 0.4, the next 0.6 crosses zero and fires, and the further 5 seconds
		// do not fire again.
		var left = new LeftTimeObject(1f, () => fired++);
		left.Decrease(0.6f);
		Assert.Equal(0, fired);
		left.Decrease(0.6f);
		left.Decrease(5f);
		Assert.Equal(1, fired);
	}

	[Fact]
	public void YesterdayRankAwardRequestRoundTripsThroughProtobuf()
	{
		var request = new YesterdayRankAwardRequest { ladderType = (LadderType)1 };
		Assert.Equal((LadderType)1, RoundTrip(request).ladderType);
		// A message that sets only the ladder type decodes with RewardResult Failed.
		Assert.Equal(Respond_S2C.Failed, Serializer.Deserialize<YesterdayRankAwardRequest>(new MemoryStream(new byte[] { 8, 0 })).RewardResult);
		var reply = RoundTrip(new YesterdayRankAwardRequest { RewardResult = Respond_S2C.Succeeded, RewardRank = 3, RewardJewel = 80, RewardCoin = 200 });
		Assert.Equal((Respond_S2C.Succeeded, 3, 80, 200), (reply.RewardResult, reply.RewardRank, reply.RewardJewel, reply.RewardCoin));
	}

	static T RoundTrip<T>(T message)
	{
		var stream = new MemoryStream();
		Serializer.Serialize(stream, message);
		// The stream has to be rewound, or Deserialize would read from the end and yield an empty
		// message.
		stream.Position = 0;
		return Serializer.Deserialize<T>(stream);
	}

	[Fact]
	public void TrainListGivesTheLocomotiveFirstThenBodyPartsByOdd()
	{
		Scene.Reset();
		GameObject head = new GameObject("head"), light = new GameObject("light"), heavy = new GameObject("heavy");
		var train = new TrainList { locomotive = head, BodyTotalOdd = 100, listBody = new List<TrainPart> { new TrainPart { Odd = 30, prefab = light }, new TrainPart { Odd = 70, prefab = heavy } } };
		// Index 0 always yields the locomotive; other indexes draw body parts by Odd out of
		// BodyTotalOdd.
		Assert.Same(head, train.ChooseATrainPart(0));
		var drawn = new List<GameObject>();
		for (int i = 0; i < 1000; i++) drawn.Add(train.ChooseATrainPart(1));
		Assert.All(drawn, part => Assert.True(part == light || part == heavy));
		// 30 of 100 odds over 1000 draws gives about 300 light parts; 250 to 350 leaves room for
		// random spread.
		Assert.InRange(drawn.FindAll(part => part == light).Count, 250, 350);
	}

	[Fact]
	public void EffectAndTransPutsAClonedEffectAtTheTransformsOrigin()
	{
		Scene.Reset();
		var holder = new GameObject("holder");
		holder.transform.localPosition = new Vector3(5, 2, 0);
		var effect = new EffectAndTrans { EffectObj = EngineHost.NewPrefab("spark"), EffectTransform = holder.transform };
		effect.CreateNewEffect();
		Transform spark = holder.transform.GetChild(0);
		Assert.Equal(("spark(Clone)", new Vector3(5, 2, 0)), (spark.name, spark.position));
		new EffectAndTrans { EffectTransform = holder.transform }.CreateNewEffect();
		// Without an EffectObj nothing is created, so the holder keeps its single spark.
		Assert.Equal(1, holder.transform.childCount);
	}

	[Fact]
	public void CollectReplaceSwapsMeshAndTextureAndKeepsWhatIsMissing()
	{
		Scene.Reset();
		var replace = Scene.Make<CollectReplace>();
		var filter = replace.gameObject.AddComponent<MeshFilter>();
		var renderer = replace.gameObject.AddComponent<MeshRenderer>();
		renderer.sharedMaterial = new Material();
		Mesh oldMesh = filter.mesh = new Mesh();
		var arrived = ScriptableObject.CreateInstance<VersionCollect>();
		arrived.PropTexture = new Texture();
		replace.OnRefreshAsset(arrived);
		// An asset with only a texture swaps the texture and keeps the old mesh.
		Assert.Same(oldMesh, filter.mesh);
		Assert.Same(arrived.PropTexture, renderer.sharedMaterial.mainTexture);
		arrived.PropMesh = new Mesh();
		replace.OnRefreshAsset(arrived);
		Assert.Same(arrived.PropMesh, filter.mesh);
		// A CollectReplace with no mesh filter or renderer must not throw.
		Scene.Make<CollectReplace>().OnRefreshAsset(arrived);
	}

	[Fact]
	public void UIHoldButtonRunsItsEventsOnceWhenHeldAndNotWhenDragged()
	{
		Scene.Reset();
		int fired = 0;
		var button = Scene.Set(Scene.Make<UIHoldButton>(), "OnEvent", new List<EventDelegate> { new EventDelegate(() => fired++) });
		UICamera.currentTouch = new UICamera.MouseOrTouch();
		Scene.Call(button, "OnPress", true);
		// 9 frames of 0.1 s is not enough to count as a hold; by 2.9 s it has fired exactly once.
		EngineHost.RunFrames(9, 0.1f);
		Assert.Equal(0, fired);
		EngineHost.RunFrames(20, 0.1f);
		Assert.Equal(1, fired);
		Scene.Call(button, "OnPress", true);
		UICamera.currentTouch.totalDelta = new Vector2(3, -21);
		// A drag of (3, -21) after pressing cancels the hold, so the count stays 1.
		Scene.Call(button, "OnDrag", new Vector2(3, -21));
		EngineHost.RunFrames(20, 0.1f);
		Assert.Equal(1, fired);
	}

	[Fact]
	public void UILeafEffectDelaysLeavesByTheirXAndReplaysThemWithinTheInterval()
	{
		Scene.Reset();
		var root = new GameObject("leaves");
		TweenScale Leaf(string name, float x, Transform parent)
		{
			var go = new GameObject(name);
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, 0, 0);
			return go.AddComponent<TweenScale>();
		}
		TweenScale middle = Leaf("leafRoot", 540, root.transform), right = Leaf("leafRoot", 5000, root.transform);
		TweenScale stem = Leaf("stem", 540, root.transform), deep = Leaf("leafRoot", 540, middle.transform);
		root.AddComponent<UILeafEffect>();
		// Direct children named leafRoot get a delay from their x (540 gives 0.5, 5000 gives 1)
		// and start disabled.
		Assert.Equal((0.5f, 1f, false, false), (middle.delay, right.delay, middle.enabled, right.enabled));
		// A child with another name, and a leafRoot nested under a leaf, are left untouched.
		Assert.Equal((0f, true, 0f, true), (stem.delay, stem.enabled, deep.delay, deep.enabled));
		var plays = new List<int>();
		for (int frame = 0; frame < 150; frame++)
		{
			bool was = middle.enabled;
			EngineHost.RunFrame(0.1f);
			if (!was && middle.enabled) plays.Add(frame);
		}
		// Over 15 s of 0.1 s frames the middle leaf restarts 4 to 8 times, 2 to 4.2 s apart.
		Assert.InRange(plays.Count, 4, 8);
		for (int i = 1; i < plays.Count; i++) Assert.InRange(plays[i] - plays[i - 1], 20, 42);
	}
}
