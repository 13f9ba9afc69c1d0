// Stands in for the analytics SDK (GameAnalytics): each event is recorded in Analytics.events, in order, and printed
// through Debug.Log. Nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
	/// <summary>One recorded event: its kind ("design" or "business") and its text.</summary>
	public struct Event
	{
		public string kind, text;
		public Event(string kind, string text) { this.kind = kind; this.text = text; }
		public override string ToString() { return kind + " " + text; }
	}

	public static readonly List<Event> events = new List<Event>();

	/// <summary>A design event, an id such as "MainMenu:Leaderboard".</summary>
	public static void DesignEvent(string eventId) { Record("design", eventId); }

	/// <summary>A design event with a value.</summary>
	public static void DesignEvent(string eventId, float value) { Record("design", eventId + " " + value); }

	/// <summary>A purchase: amount in the currency's smallest unit, the item bought, and the store's receipt and signature.</summary>
	public static void BusinessEvent(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
	{
		Record("business", currency + " " + amount + " " + itemType + ":" + itemId + " (" + cartType + ")" + (string.IsNullOrEmpty(receipt) ? "" : " receipt " + receipt));
	}

	static void Record(string kind, string text)
	{
		Event e = new Event(kind, text);
		events.Add(e);
		Debug.Log("Analytics: " + e);
	}

	/// <summary>Nothing recorded, as at a program start.</summary>
	public static void Reset() { events.Clear(); }
}
