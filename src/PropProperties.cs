/*
 * Holds a prop's type number, count and attack value as a mutable struct; ToString shows the type
 * through Weapons.transfer next to the count and attack.
 */
using System;

public struct PropProperties
{
    public int type;

    public float live;

    public float attack;

    /// <summary>
    /// 构造函数。
    /// </summary>
    /// <param name="type">道具编号 3 火箭 4 防御 5 导弹</param>
    /// <param name="live">道具个数</param>
    /// <param name="attack">Attack.</param>
    public PropProperties(int type, float live, float attack)
    {
        this.type = type;
        this.live = live;
        this.attack = attack;
    }

    public override String ToString()
    {
        return "type : " + Weapons.transfer(type) + " live : " + live + " attack : " + attack;
    }
}
