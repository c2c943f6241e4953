/*
 * Static per-car-type tables for effects: local offsets for the damage smoke, explosion,
 * invincibility and speed-up objects, and shadow projector sizes. Every getter takes a one-based
 * car type and reads index carType - 1, so each table must keep one entry per car type in the same
 * order. Each table holds 14 entries, so valid types run from 1 to 14; 0 or anything above 14
 * throws IndexOutOfRangeException.
 */
using UnityEngine;

public class EffectData{
    /// <summary>
    /// Orthographic sizes for the shadow Projector, one per car type, applied by CarEffect when it
    /// creates the shadow. Example: type 13 reads index 12 and gives 3.9.
    /// </summary>
    private static readonly float[] ShadowProjectorSize = new float[] {2.5f, 2.5f, 2.5f, 3f, 3.2f, 3f, 3.2f, 3.2f, 3.5f, 3.5f, 3.2f, 3f, 3.9f, 3f };
    /// <summary>
    /// Local offsets for the damage smoke; the trailing comment on each row is its one-based car
    /// type. Only type 13 differs, with a larger y.
    /// </summary>
    private static readonly Vector3[] LocalDamaged = new Vector3[] {new Vector3(0,0.1881959f ,-0.7602577f ),	   //1
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //2 
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //3
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //4
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //5
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //6
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //7
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //8
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //9
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //10
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //11
                                                                   new Vector3(0,0.1881959f, -0.7602577f),	   //12
                                                                   new Vector3(0,0.4369435f , -0.7602577f),	   //13
                                                                   new Vector3(0,0.1881959f, -0.7602577f)};   //14

    /// <summary>
    /// Local offsets for the explosion; every row shares one z value except type 6, which sits at
    /// the origin.
    /// </summary>
    private static readonly Vector3[] LocalCarExplosion = new Vector3[] {new Vector3(0,0 ,0.2039833f ),	   //1
                                                                   new Vector3(0,0, 0.2039833f),	   //2 
                                                                   new Vector3(0,0, 0.2039833f),	   //3
                                                                   new Vector3(0,0, 0.2039833f),	   //4
                                                                   new Vector3(0,0, 0.2039833f),	   //5
                                                                   new Vector3(0,0, 0),	               //6
                                                                   new Vector3(0,0, 0.2039833f),	   //7
                                                                   new Vector3(0,0, 0.2039833f),	   //8
                                                                   new Vector3(0,0, 0.2039833f),	   //9
                                                                   new Vector3(0,0, 0.2039833f),	   //10
                                                                   new Vector3(0,0, 0.2039833f),	   //11
                                                                   new Vector3(0,0, 0.2039833f),	   //12
                                                                   new Vector3(0,0, 0.2039833f) ,	   //13
                                                                   new Vector3(0,0, 0.2039833f)};       //14

    /// <summary>
    /// Local offsets for the invincibility object, read by CarEffect.startInvincible and applied
    /// under effectContainer; most types use the origin.
    /// </summary>
    private static readonly Vector3[] Invinsible = new Vector3[] {new Vector3(0,0,0)			  ,       //1
                                                                  new Vector3(0,0 ,0)			 ,       //2
                                                                  new Vector3(0,0, 0)			 ,	    //3
                                                                  new Vector3(0,0, 0)			 ,	    //4
                                                                  new Vector3(0,0.01122665f, 0)	 ,	    //5
                                                                  new Vector3(0,0, 0.1194077f),		//6
                                                                  new Vector3(0,0, 0)			 ,	    //7
                                                                  new Vector3(0,0, 0)			 ,	    //8
                                                                  new Vector3(0,0, 0)			 ,	    //9
                                                                  new Vector3(0,0, 0)			 ,	    //10
                                                                  new Vector3(0,0, 0)			 ,	    //11
                                                                  new Vector3(0,0.1458189f, 0) ,	   //12
                                                                  new Vector3(0,0, 0),					 //13
                                                                  new Vector3(0,0.1458189f, 0)	};      //14

    /// <summary>
    /// Local offsets for the speed-up object under effectContainer, read by CarEffect.startSpeedUp;
    /// the y value varies by type, so type 1 gives (0, -0.7602577, -0.5876579).
    /// </summary>
    private static readonly Vector3[] LocalSpeedUp = new Vector3[] {new Vector3(0,-0.7602577f ,-0.5876579f ),	   //1
                                                                   new Vector3(0,-0.1292052f, -0.587657f),	 //2
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//3
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//4
                                                                   new Vector3(0,-0.2693214f, -0.5876579f ),	//5
                                                                   new Vector3(0,0.08508682f, -0.5876579f ),	//6
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//7
                                                                   new Vector3(0,-0.2693214f, -0.5876579f ),	//8
                                                                   new Vector3(0,-0.2693214f, -0.5876579f),	    //9
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//10
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//11
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//12
                                                                   new Vector3(0,-0.1292052f, -0.5876579f ),	//13
                                                                   new Vector3(0,-0.1292052f, -0.5876579f )};	//14

    /// <summary>
    /// Converts the one-based type to an index; type 1 reads LocalDamaged[0].
    /// </summary>
    public static Vector3 GetLocalCarDamagedPosition(int carType)
    {
        return LocalDamaged[carType - 1];
    }

    /// <summary>
    /// Same one-based lookup into LocalCarExplosion.
    /// </summary>
    public static Vector3 GetLocalCarExplosionPosition(int carType)
    {
        return LocalCarExplosion[carType - 1];
    }

    /// <summary>
    /// Same one-based lookup into Invinsible.
    /// </summary>
    public static Vector3 GetInvinsiblePosition(int carType)
    {
        return Invinsible[carType - 1];
    }

    /// <summary>
    /// Same one-based lookup into LocalSpeedUp.
    /// </summary>
    public static Vector3 GetLocalSpeedUp(int carType)
    {
        return LocalSpeedUp[carType - 1];
    }

    /// <summary>
    /// Same one-based lookup; type 1 gives 2.5.
    /// </summary>
    public static float GetShadowProjectorSize(int carType)
    {
        return ShadowProjectorSize[carType - 1];
    }

}
