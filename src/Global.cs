/*
 * Process-wide shared state: the running game, setup, focus-loss time and the pay channel string
 * passed to the billing plugin.
 */
using System;
using UnityEngine;

public class Global
{
	public static readonly Global Instance = new Global();

	public SceneControl.Game GameName;
	public UIEventListener uiEventListener;
	public SetupMgr setupMgr = new SetupMgr();
	public DateTime loseFocusTime = DateTime.MinValue;
	public string useWechatPay;

	public bool IsFirstLaunchGame { get { return PlayerData.IsNew; } }

	public static bool AnyInput()
	{
		return Input.anyKeyDown;
	}
}
