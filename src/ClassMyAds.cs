/*
 * Plain record for one parsed ad entry and its saved claim state.
 */
using UnityEngine;

public class ClassMyAds {
	public string _dbName = "";
	public string _link = "";
	public string _Name = "";
	public string _PackName = "";
	public int Bonus = 0;
	public string _LinkImage= "";
	public int _StateSave = 0;
}
