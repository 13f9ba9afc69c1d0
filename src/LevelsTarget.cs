using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Holds a list of enemy names that can be set in the editor.
/// </summary>
public class LevelsTarget : MonoBehaviour {
	public List<EnemyEnums.Name> randomenemyList;

	// Use this for initialization
	void Start () {
	}
}
