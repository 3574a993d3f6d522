using UnityEngine;

/// <summary>
/// Game balance tables and constants. Costs are in coins, except the upgrade costs, which are in
/// energy.
/// </summary>
public class Define {

	// Columns of a PlayerSkill row; columns 0 to 6 are cActor's _PLAYER_* indexes.
	public static int _AnimSkill = 7;
	public static int _Efect = 8;
	public static int _Cost = 9;
	public static int _PerUpdate = 10;

	/// <summary>
	/// PlayerSkill[style][level]: damage, attack speed (tenths of a second between attacks), range,
	/// blood, armor, unused, skill movement, skill animation, hit effect, upgrade cost, upgrade
	/// chance in percent. Cost and chance columns are the same for every style.
	/// </summary>
	public static int[][][] PlayerSkill = new int[][][]{
		// Fire
		new int[][]{
			new int[]{20,10,5,100,0,0,0,0,0,10,100},
			new int[]{25,10,5,130,1,0,0,0,0,20,100},
			new int[]{30,9,5,160,2,0,0,0,0,30,100},
			new int[]{35,9,5,190,3,0,0,1,0,50,80},
			new int[]{40,8,5,220,4,0,0,1,0,80,70},
			new int[]{45,8,5,250,5,0,0,1,0,120,60},
			new int[]{50,7,6,280,6,0,0,2,0,160,50},
			new int[]{55,7,6,310,7,0,0,2,0,200,45},
			new int[]{60,6,6,340,8,0,0,2,0,250,40},
			new int[]{65,6,6,370,9,0,0,3,0,300,35},
			new int[]{70,5,6,400,10,0,0,3,0,400,30},
			new int[]{75,5,6,430,11,0,0,3,0,500,0},
		},
		// Poison
		new int[][]{
			new int[]{14,12,5,100,0,0,2,0,0,10,100},
			new int[]{17,12,5,130,1,0,2,0,0,20,100},
			new int[]{21,11,5,160,2,0,2,0,0,30,100},
			new int[]{24,11,5,190,3,0,2,1,0,50,80},
			new int[]{28,10,5,220,4,0,2,1,0,80,70},
			new int[]{31,10,5,250,5,0,2,1,0,120,60},
			new int[]{35,9,6,280,6,0,2,2,0,160,50},
			new int[]{38,9,6,310,7,0,2,2,0,200,45},
			new int[]{42,8,6,340,8,0,2,2,0,250,40},
			new int[]{45,8,6,370,9,0,2,3,0,300,35},
			new int[]{49,7,6,400,10,0,2,3,0,400,30},
			new int[]{52,7,6,430,11,0,2,3,0,500,0},
		},
		// Wind
		new int[][]{
			new int[]{12,14,4,100,0,0,1,0,0,10,100},
			new int[]{15,14,4,130,1,0,1,0,0,20,100},
			new int[]{18,13,4,160,2,0,1,0,0,30,100},
			new int[]{21,13,4,190,3,0,1,1,0,50,80},
			new int[]{24,12,4,220,4,0,1,1,0,80,70},
			new int[]{27,12,4,250,5,0,1,1,0,120,60},
			new int[]{30,11,5,280,6,0,1,2,0,160,50},
			new int[]{33,11,5,310,7,0,1,2,0,200,45},
			new int[]{36,10,5,340,8,0,1,2,0,250,40},
			new int[]{39,10,5,370,9,0,1,3,0,300,35},
			new int[]{42,9,5,400,10,0,1,3,0,400,30},
			new int[]{45,9,5,430,11,0,1,3,0,500,0},
		},
		// Ice
		new int[][]{
			new int[]{10,12,4,100,0,0,0,0,0,10,100},
			new int[]{12,12,4,130,1,0,0,0,0,20,100},
			new int[]{15,11,4,160,2,0,0,0,0,30,100},
			new int[]{17,11,4,190,3,0,0,1,0,50,80},
			new int[]{20,10,4,220,4,0,0,1,0,80,70},
			new int[]{22,10,4,250,5,0,0,1,0,120,60},
			new int[]{25,9,5,280,6,0,0,2,0,160,50},
			new int[]{27,9,5,310,7,0,0,2,0,200,45},
			new int[]{30,8,5,340,8,0,0,2,0,250,40},
			new int[]{32,8,5,370,9,0,0,3,0,300,35},
			new int[]{35,7,5,400,10,0,0,3,0,400,30},
			new int[]{37,7,5,430,11,0,0,3,0,500,0},
		}
	};

	/// <summary>
	/// DataEnemy[level]: damage, attack speed (tenths), attack range and sight range (both
	/// squared), blood, move speed (tenths), animation, energy dropped. A wave's enemy level is its
	/// group level plus the level being played.
	/// </summary>
	public static int[][] DataEnemy = new int[][]{
		new int[]{4,10,1,16,20,5,0,3},	// 0
		new int[]{6,10,1,16,30,6,1,3},	// 1
		new int[]{8,12,16,25,40,7,2,4},	// 2
		new int[]{10,10,1,16,50,5,3,4},	// 3
		new int[]{12,10,1,16,60,6,104,5},	// 4
		new int[]{14,12,16,25,70,7,0,5},	// 5
		new int[]{16,10,1,16,80,5,1,6},	// 6
		new int[]{18,10,1,16,90,6,2,6},	// 7
		new int[]{20,12,16,25,100,7,3,7},	// 8
		new int[]{22,10,1,16,110,5,104,7},	// 9
		new int[]{24,10,1,16,120,6,0,8},	// 10
		new int[]{26,12,16,25,130,7,1,8},	// 11
		new int[]{28,10,1,16,140,5,2,9},	// 12
		new int[]{30,10,1,16,150,6,3,9},	// 13
		new int[]{32,12,16,25,160,7,104,10},	// 14
		new int[]{34,10,1,16,170,5,0,10},	// 15
		new int[]{36,10,1,16,180,6,1,11},	// 16
		new int[]{38,12,16,25,190,7,2,11},	// 17
		new int[]{40,10,1,16,200,5,3,12},	// 18
		new int[]{42,10,1,16,210,6,104,12},	// 19
		new int[]{44,12,16,25,220,7,0,13},	// 20
		new int[]{46,10,1,16,230,5,1,13},	// 21
		new int[]{48,10,1,16,240,6,2,14},	// 22
		new int[]{50,12,16,25,250,7,3,14},	// 23
		new int[]{52,10,1,16,260,5,104,15},	// 24
		new int[]{54,10,1,16,270,6,0,15},	// 25
		new int[]{56,12,16,25,280,7,1,16},	// 26
		new int[]{58,10,1,16,290,5,2,16},	// 27
		new int[]{60,10,1,16,300,6,3,17},	// 28
		new int[]{62,12,16,25,310,7,104,17},	// 29
		new int[]{64,10,1,16,320,5,0,18},	// 30
		new int[]{66,10,1,16,330,6,1,18},	// 31
		new int[]{68,12,16,25,340,7,2,19},	// 32
		new int[]{70,10,1,16,350,5,3,19},	// 33
		new int[]{72,10,1,16,360,6,104,20},	// 34
		new int[]{74,12,16,25,370,7,0,20},	// 35
		new int[]{76,10,1,16,380,5,1,21},	// 36
		new int[]{78,10,1,16,390,6,2,21},	// 37
		new int[]{80,12,16,25,400,7,3,22},	// 38
		new int[]{82,10,1,16,410,5,104,22},	// 39
		new int[]{84,10,1,16,420,6,0,23},	// 40
		new int[]{86,12,16,25,430,7,1,23},	// 41
		new int[]{88,10,1,16,440,5,2,24},	// 42
		new int[]{90,10,1,16,450,6,3,24},	// 43
		new int[]{92,12,16,25,460,7,104,25},	// 44
		new int[]{94,10,1,16,470,5,0,25},	// 45
		new int[]{96,10,1,16,480,6,1,26},	// 46
		new int[]{98,12,16,25,490,7,2,26},	// 47
		new int[]{100,10,1,16,500,5,3,27},	// 48
		new int[]{102,10,1,16,510,6,104,27},	// 49
		new int[]{104,12,16,25,520,7,0,28},	// 50
		new int[]{106,10,1,16,530,5,1,28},	// 51
		new int[]{108,10,1,16,540,6,2,29},	// 52
		new int[]{110,12,16,25,550,7,3,29},	// 53
		new int[]{112,10,1,16,560,5,104,30},	// 54
		new int[]{114,10,1,16,570,6,0,30},	// 55
		new int[]{116,12,16,25,580,7,1,31},	// 56
		new int[]{118,10,1,16,590,5,2,31},	// 57
		new int[]{120,10,1,16,600,6,3,32},	// 58
		new int[]{122,12,16,25,610,7,104,32}	// 59
	};

	/// <summary>
	/// _EnemyWaveLevel[0][wave] lists the wave's groups as {count, level}.
	/// </summary>
	public static int[][][][] _EnemyWaveLevel = new int[][][][]{
		new int[][][]{
			new int[][]{ new int[]{2,0} },
			new int[][]{ new int[]{3,0} },
			new int[][]{ new int[]{3,0}, new int[]{1,1} },
			new int[][]{ new int[]{4,0}, new int[]{2,1} },
			new int[][]{ new int[]{4,1}, new int[]{1,2} },
			new int[][]{ new int[]{5,1}, new int[]{2,2} },
			new int[][]{ new int[]{4,2}, new int[]{2,3} },
			new int[][]{ new int[]{5,2}, new int[]{2,3} },
			new int[][]{ new int[]{5,3}, new int[]{2,4} },
			new int[][]{ new int[]{6,3}, new int[]{3,4} },
			new int[][]{ new int[]{6,4}, new int[]{3,5} },
			new int[][]{ new int[]{7,4}, new int[]{3,5} },
			new int[][]{ new int[]{8,5}, new int[]{4,6} }
		}
	};

	public static float _MAX_TIME_NEXT_WAVE = 15f;

	public static int _CointStartLevel = 300;
	public static int _EStartLevel = 50;
	public static int _DStartLevel = 20;

	public static int _CostWorker = 100;
	public static int _CostPlayer = 100;
	public static int _CostIncreasePlayerTime = 20;
	// Seconds the worker button stays greyed out after a purchase.
	public static float _TimeCD = 3f;

	// The sure upgrade costs this many times the chance-based price.
	public static int _CostPer100Update = 3;
	// Element bonus or malus in percent for each skill level.
	public static int _Percent5Hanh = 5;
}
