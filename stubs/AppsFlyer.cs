// Stand-in for the AppsFlyer attribution SDK: conversion data answers as for an organic install, and each
// tracked event is printed and kept.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
	public static List<string> events = new List<string>();

	public static void setIsDebug(bool debug) { }
	public static void init(string devKey) { Debug.Log("AppsFlyer: init"); }
	public static void loadConversionData(string callbackObject)
	{
		GameObject.Find(callbackObject).SendMessage("didReceiveConversionData", "{\"af_status\":\"Organic\",\"is_first_launch\":true}");
	}
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		Debug.Log("AppsFlyer event: " + eventName);
		events.Add(eventName);
	}
}
