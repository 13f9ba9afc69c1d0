// Stands in for UFPS's vp_PlayerInventory, vp_ItemType and vp_UnitType: the player's inventory with its item caps
// (m_ItemCapInstances: how many units of a type the player may carry, e.g. the ammo type "Bullet3" of gun 3) and the
// units it holds. Types are matched by name. The units held at the start come from the game's save (vp_GameCalls.cs).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A kind of inventory item; its name identifies it.</summary>
public class vp_ItemType : UnityEngine.Object
{
	public vp_ItemType() { }
	public vp_ItemType(string name) { this.name = name; }
}

/// <summary>A kind of countable unit, such as a gun's ammo ("Bullet" + gun id).</summary>
public class vp_UnitType : vp_ItemType
{
	public vp_UnitType() { }
	public vp_UnitType(string name) : base(name) { }
}

public partial class vp_PlayerInventory : MonoBehaviour
{
	[Serializable]
	public class ItemCap
	{
		public vp_ItemType Type;
		/// <summary>Most units of Type the player may hold; -1 for no limit.</summary>
		public int Cap = -1;
		public ItemCap() { }
	}

	[Serializable]
	public class UnitCount
	{
		public vp_UnitType Type;
		public int Count;
		public UnitCount() { }
		public UnitCount(vp_UnitType type, int count) { Type = type; Count = count; }
	}

	public List<ItemCap> m_ItemCapInstances = new List<ItemCap>();
	/// <summary>The units held, one entry a type.</summary>
	public List<UnitCount> m_UnitCounts = new List<UnitCount>();

	static string Name(vp_ItemType type) { return type != null ? type.name : null; }

	// The game's saved ammo (vp_GameCalls.cs): the units held at the start.
	partial void SavedUnits();

	void Awake() { SavedUnits(); }

	/// <summary>The cap of a type, -1 when it has none.</summary>
	public int GetItemCap(vp_ItemType type)
	{
		foreach (ItemCap c in m_ItemCapInstances)
			if (c.Type != null && c.Type.name == Name(type)) return c.Cap;
		return -1;
	}

	UnitCount Entry(vp_UnitType type, bool create)
	{
		foreach (UnitCount u in m_UnitCounts)
			if (u.Type != null && u.Type.name == Name(type)) return u;
		if (!create || type == null) return null;
		UnitCount n = new UnitCount(type, 0);
		m_UnitCounts.Add(n);
		return n;
	}

	public int GetUnitCount(vp_UnitType type)
	{
		UnitCount u = Entry(type, false);
		return u != null ? u.Count : 0;
	}

	/// <summary>Sets how many units of a type are held, kept within 0 and the type's cap.</summary>
	public void SetUnitCount(vp_UnitType type, int count)
	{
		if (type == null) return;
		int cap = GetItemCap(type);
		Entry(type, true).Count = Mathf.Max(0, cap >= 0 ? Mathf.Min(count, cap) : count);
	}

	/// <summary>Takes up to amount units; returns how many were taken.</summary>
	public int TryRemoveUnits(vp_UnitType type, int amount)
	{
		int before = GetUnitCount(type);
		int taken = Mathf.Min(before, Mathf.Max(0, amount));
		if (taken > 0) SetUnitCount(type, before - taken);
		return taken;
	}
}
