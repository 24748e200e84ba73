using UnityEngine;

/// <summary>
/// A fighter's description: who fights, with what, where it spawns and its colours.
/// </summary>
public class StickManDesc
{
	public int bid;

	public string name;

	public float size;

	public int costume;

	public int hp;

	public int difficult;

	public int money;

	public Vector2 spawnPosition;

	public BaseWeapon.WeaponType leftHand;

	public BaseWeapon.WeaponType rightHand;

	public int emit;

	public string color;

	public bool isEnemy;

	public string[] colors;

	public StickManDesc(int bid, string name, float size, int costume, int hp, int difficult, int money, Vector2 spawnPosition, int leftHand, int rightHand, int emit, string color, bool isEnemy)
	{
		this.bid = bid;
		this.name = name;
		this.size = size;
		this.costume = costume;
		this.hp = hp;
		this.difficult = difficult;
		this.money = money;
		this.spawnPosition = spawnPosition;
		this.leftHand = (BaseWeapon.WeaponType)leftHand;
		this.rightHand = (BaseWeapon.WeaponType)rightHand;
		this.emit = emit;
		this.color = color;
		this.isEnemy = isEnemy;
	}

	/// <summary>
	/// Six hex colours, kept in the order given.
	/// </summary>
	public void setColor(string color1, string color2, string color3, string color4, string color5, string color6)
	{
		colors = new string[] { color1, color2, color3, color4, color5, color6 };
	}
}
