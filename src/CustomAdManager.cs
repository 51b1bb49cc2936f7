/*
 * Keeps the ad popups and, one second after Start, hands the first one to AdPopup; Ins looks up
 * the active instance on first use and keeps it.
 */
using System;
using UnityEngine;

public enum PopupType
{
	Game,
	App
}

[Serializable]
public class PopupClass
{
	public PopupType popupType;
	public Texture2D AdTexture;
	public string ClickUrl;
}

public class CustomAdManager : MonoBehaviour
{
	public PopupClass[] ads;

	private static CustomAdManager _ins;
	public static CustomAdManager Ins
	{
		get
		{
			if (_ins == null)
			{
				_ins = FindObjectOfType<CustomAdManager>();
			}
			return _ins;
		}
	}

	void Start()
	{
		Invoke("ShowAd", 1f);
	}

	void ShowAd()
	{
		AdPopup.Ins.SetPopup(true, ads[0]);
	}
}
