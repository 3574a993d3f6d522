using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists of the workers and units on the field, and the analytics tracker.
/// </summary>
public class AllGame : MonoBehaviour {
	public static AllGame current;
	public GoogleAnalyticsV4 googleAnalytics;
	public List<Worker> _listWorker = new List<Worker>();
	public List<cActor> _listPlayer = new List<cActor>();
	public List<cActor> _listEnemy = new List<cActor>();

	void Awake() {
		current = this;
	}
}
