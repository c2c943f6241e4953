/*
 * Drives a combat car's visual and audio effects: smoke while damaged, an explosion with four
 * wheels flung outward, invincibility, speed-up, collision and saw sparks, and a projected shadow.
 * Each effect object is instantiated on first use and then reused, paired with a timer that shows
 * it on begin and hides it once its duration passes. Update advances the timers that exist each
 * frame and switches the damage smoke on the car's life value from GameCarFightData, which Start
 * loads. Several effects are skipped entirely on small-screen devices.
 */
using UnityEngine;

public class CarEffect : MonoBehaviour {
    /// <summary>
    /// Parent for the invincibility, speed-up and shadow objects, which are placed at per-car-type
    /// local offsets under it; Start hides all its children while leaving it active.
    /// </summary>
    public Transform effectContainer;
    private GameObject damagedSmoke;   //冲击烟雾
    private GameObject carExplosion; //爆炸
    private GameObject invincibleEffect;//方块
    private GameObject shadow;          //阴影
    private GameObject speedUp;  
	private GameObject mBrokenSmokeGameObject;
    /// <summary>
    /// Set once the damage smoke has been instantiated; every later access to
    /// mBrokenSmokeGameObject is gated on it, since that field stays null until then.
    /// </summary>
    private bool mCreateBrokenSmoke;
	private Transform mBrokenSmokeTransform;
    private Transform mTransform;
    private GameCarFightData mGameCarFightData;
    private EffectTimer mCollisionEffectTimer;
    private EffectTimer mCarExplosionTimer;
    private DiscreteEffectTimer mShadowDiscreteEffectTimer;
    private WheelEffectTimer mWheelEffectTimer;
    private EffectTimer mInvincibleEffectTimer;
    private EffectTimer mSawEffectTimer;
    private EffectTimer mSpeedUpEffectTimer;
    private AudioSource mCarExplosion;//底盘爆炸声音
    
    //被摧毁状态的烟雾
    public void startBrokenSmoke()
    {
        // On small screens no smoke is ever created, so mCreateBrokenSmoke stays false and the
        // stop and follow code in Update does nothing.
        if (GlobalManager.isSmallScreenDevice()) return;
        
		// Update calls this every frame while life is low, so the object is instantiated only on
		// the first call and later calls only reactivate it if stopBrokenSmoke hid it.
		if(!mCreateBrokenSmoke)
        {
            damagedSmoke = Object.Instantiate( PrefabSources.GetEffectCarDamaged() ) as GameObject;
			mBrokenSmokeGameObject=damagedSmoke ;
			mBrokenSmokeTransform = damagedSmoke.transform;
			mBrokenSmokeGameObject.SetActiveRecursively( true );
        }
        else if(!mBrokenSmokeGameObject.active) mBrokenSmokeGameObject.SetActiveRecursively(true);
        mCreateBrokenSmoke = true;
    }


    //停止烟雾
	public void stopBrokenSmoke()
    {
        if (mCreateBrokenSmoke && mBrokenSmokeGameObject.active)
        {
            mBrokenSmokeGameObject.SetActiveRecursively(false);   
        }
    }

    public void PlayBoom()
    {
        // The explosion sound plays only when the sound setting is on; its AudioSource is built in
        // Start.
        if (GlobalManager.getSettingSoundState())
        {
            mCarExplosion.Play();
        }
    }

    public void startInvincible()
    {
        // Created once from the prefab and local offset for the car's AICarType; for example type
        // 6 gives the offset (0, 0, 0.1194077).
        if (invincibleEffect == null)
        {
            int type = mGameCarFightData.AICarType;
            invincibleEffect = Object.Instantiate(PrefabSources.GetEffectInvinsible(type))as GameObject;
            invincibleEffect.transform.parent=effectContainer;
            invincibleEffect.transform.localPosition = EffectData.GetInvinsiblePosition(type);
            invincibleEffect.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

        if (mInvincibleEffectTimer == null)
        {
            mInvincibleEffectTimer = new EffectTimer(5,invincibleEffect);
        }

        // begin restarts the five-second countdown, so calling again while active extends the same
        // object's display.
        mInvincibleEffectTimer.begin();
    }
    
    public void startCollisonEffect(Vector3 position)
    {
        if (GlobalManager.isSmallScreenDevice()) return;
        if (mCollisionEffectTimer == null)
        {
            // One collision object serves all hits; each call moves it to the new point and
            // restarts its 0.2 second timer.
            mCollisionEffectTimer = new EffectTimer(0.2f, Object.Instantiate(  PrefabSources.GetEffectCollision() ) as GameObject);
        }
        mCollisionEffectTimer.begin(position);
    }

    //炫目的光
    public void startSawEffect(Vector3 position)
    {
        if (GlobalManager.isSmallScreenDevice()) return;
        if (mSawEffectTimer == null)
        {
            GameObject effect = Object.Instantiate(PrefabSources.GetEffectSawSpark()) as GameObject;
            // Parented to the car so it moves with it after begin places it at the contact point.
            effect.transform.parent = transform;
            mSawEffectTimer = new EffectTimer(0.2f, effect);
        }
        mSawEffectTimer.begin(position);
    }

    //加速度
    public void startSpeedUp()
    {
        if (GlobalManager.isSmallScreenDevice()) return;
        if (speedUp == null)
        {
            int type = mGameCarFightData.AICarType;
            speedUp = Object.Instantiate(PrefabSources.GetEffectSpeedUp()) as GameObject;
            speedUp.transform.parent = effectContainer;
            speedUp.transform.localPosition = EffectData.GetLocalSpeedUp(type);
            speedUp.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        if (mSpeedUpEffectTimer == null)
        {
            mSpeedUpEffectTimer = new EffectTimer(1, speedUp);
        }
        mSpeedUpEffectTimer.begin();
    }

    //爆炸和轱辘飞了
    public void startCarExplosionEffect(Vector3 position ,Vector3 rrPosition,Vector3 rlPosition,Vector3 frPositon,Vector3 flPosition)
    {
        // The four copies of the wheel prefab are built and launched even on small-screen devices,
        // before the early return below; only the explosion is skipped there.
        if (mWheelEffectTimer == null)
        {
            GameObject wheel = PrefabSources.GetEffectWheel();
            GameObject rr = Object.Instantiate(wheel) as GameObject;
            GameObject rl = Object.Instantiate(wheel) as GameObject;
            GameObject fr = Object.Instantiate(wheel) as GameObject;
            GameObject fl = Object.Instantiate(wheel) as GameObject;
            mWheelEffectTimer = new WheelEffectTimer(3,rr,rl,fr,fl);
        }
        mWheelEffectTimer.begin(position,rrPosition,rlPosition,frPositon,flPosition);

        if (GlobalManager.isSmallScreenDevice())
            return;

        if (carExplosion == null)
        {
            carExplosion = Object.Instantiate(PrefabSources.GetEffectExplosion()) as GameObject;
        }

        if (mCarExplosionTimer == null)
        {
            // Leaves the explosion without a parent, so it stays at the world position begin gives
            // it.
            carExplosion.transform.parent = null;
            mCarExplosionTimer = new EffectTimer(2, carExplosion);
        }

        mCarExplosionTimer.begin( position );
    }
    //阴影状态
    public void setShadowState(bool state)
    {
        // A false state returns here, so this method never hides the shadow; hiding is done by
        // checkCarRollingOverShadow.
        if (!state) return;
        if (shadow == null)
        {
            shadow = Object.Instantiate(PrefabSources.GetEffectShadowProject()) as GameObject;
            shadow.transform.parent = effectContainer;
            shadow.transform.localPosition = Vector3.zero;
            shadow.transform.localRotation = Quaternion.Euler(90, 0, 0);
			
			Projector projector = shadow.GetComponent<Projector >();
            // The projector size depends on AICarType, so the fight data is loaded here in case
            // this runs before Start.
            LoadGameCarFightData();
            projector.orthographicSize = EffectData.GetShadowProjectorSize(mGameCarFightData.AICarType);
        }
        shadow.active = state;
        if (state == true && mShadowDiscreteEffectTimer == null)
        {
            // This timer is created only after the shadow object exists, so the periodic tilt
            // check never runs without a shadow.
            mShadowDiscreteEffectTimer = new DiscreteEffectTimer(0.2f);
        }
    }

    /// <summary>
    /// Shifts an angle by one turn when it lies beyond plus or minus 360 degrees; 400 becomes 40.
    /// </summary>
    private float clampAngle(float angle)
    {
        if (angle < -360f) angle += 360f;
        if (angle > 360f) angle -= 360f;
        return angle;
    }
    private void checkCarRollingOverShadow()
    {
        // The shadow is hidden when the x or z Euler angle lies between 45 and 135 or between 225
        // and 315 degrees. Example: x = 10 and z = 300 puts z in the second band, so it is hidden;
        // x = 10 and z = 350 leaves both outside, so it is shown.
        float angle = 45f;
        float angle1 = 180f - angle;
        float angle2 = 180f + angle;
        float angle3 = 360f - angle;
        Vector3 rotation = mTransform.rotation.eulerAngles;
        float x = Mathf.Abs(clampAngle(rotation.x));
        float z = Mathf.Abs(clampAngle(rotation.z));
        // A car with no life left loses its shadow whatever its tilt.
        if (mGameCarFightData.life <= 0)
        {
            shadow.active = false;
        }
        else if ((x >= angle && x <= angle1) || (x >= angle2 && x <= angle3) || (z >= angle && z <= angle1) || (z >= angle2 && z <= angle3))
        {
            shadow.active = false;
        }
        else
        {
            shadow.active = true;
        }
    }
    //加载消除AI数据组件！
    void LoadGameCarFightData()
    {
        // Cached after the first lookup; Start and setShadowState both call this, so either may
        // run first.
        if (mGameCarFightData == null)
        {
            mGameCarFightData = GetComponent<GameCarFightData>();
        }
    }
    void Start () {
        mTransform = transform;
        LoadGameCarFightData();

        // Deactivating the whole tree and then reactivating only the container leaves every child
        // effect hidden while the container stays active.
        GameObject container = effectContainer.gameObject;
        container.SetActiveRecursively(false);
        container.active = true;
        if(! GlobalManager.isSmallScreenDevice())
        {
            mCarExplosion = CreateAudioSource(PrefabSources.GetCarExplosionBoom() , false, false, Vector3.zero);
            mCarExplosion.volume= 1.04f;
        }
	}
    //组件声音
    AudioSource CreateAudioSource( AudioClip clip , bool loop , bool  playImmediately , Vector3 position )
    {
        // Builds a child GameObject holding an AudioSource at the given local offset; looping
        // sources start at volume 0, and playback starts here only when playImmediately is true.
        GameObject audioObject     = new GameObject("Explosion");
        audioObject.transform.parent = transform;
        audioObject.transform.localPosition = position;
        audioObject.transform.localRotation = Quaternion.identity;
        audioObject.AddComponent( typeof (AudioSource));
        audioObject.audio.clip = clip;
        audioObject.audio.playOnAwake = false;
        if (loop)
        {
            audioObject.audio.volume = 0f;
            audioObject.audio.loop = true;
        }
        else
        {
            audioObject.audio.loop = false;
        }
        if ( playImmediately )
        {
            audioObject.audio.Play();
        }
        return audioObject.audio;
    }

	/// <summary>
	/// Hides the invincibility, explosion, speed-up and smoke objects but keeps them for reuse;
	/// wheels and the collision, saw and shadow objects are left as they are.
	/// </summary>
	public void CloseEffect()
    {
        if(invincibleEffect != null)
			invincibleEffect.SetActiveRecursively(false);
		if(carExplosion != null)
			carExplosion.SetActiveRecursively(false);
		if(speedUp != null)
			speedUp.SetActiveRecursively(false);
        if(damagedSmoke!=null) 
			damagedSmoke.SetActiveRecursively(false);
    }

	/// <summary>
	/// Unlike CloseEffect, this destroys the wheel and explosion objects instead of hiding them;
	/// only the smoke is kept.
	/// </summary>
	public void CloseSeperateEffect()
    {
        if (damagedSmoke != null)
            damagedSmoke.SetActiveRecursively(false);
        if (mWheelEffectTimer != null)
            mWheelEffectTimer.Close();
        if (carExplosion != null)
            Destroy(carExplosion);
    }

	void Update () {
        float deltaTime = Time.deltaTime;
        if (mCollisionEffectTimer != null)
            mCollisionEffectTimer.update( deltaTime );
        if (mInvincibleEffectTimer != null)
            mInvincibleEffectTimer.update(deltaTime); 
        if (mCarExplosionTimer != null)
            mCarExplosionTimer.update(deltaTime);
		
		// Smoke shows only while life is above 0 and below SmokeEffectLife; at or below 0, or at
		// or above the threshold, it is hidden.
		if(mGameCarFightData.life < DocumentData.SmokeEffectLife)
        {
			if(mGameCarFightData.life<=0)
			{
				stopBrokenSmoke();
			}
			else
			{
				startBrokenSmoke();
			}
        }
        else stopBrokenSmoke();
		// Keeps the unparented smoke 0.4 units below the car each frame while it is shown.
		if(mCreateBrokenSmoke && mBrokenSmokeGameObject.active)mBrokenSmokeTransform.position = mTransform.position - new Vector3(0,0.4f,0);

        if (mWheelEffectTimer != null)
            mWheelEffectTimer.update(deltaTime);

        if (mSawEffectTimer != null)
            mSawEffectTimer.update(deltaTime);

        // The tilt check runs about every 0.2 seconds rather than every frame.
        if (mShadowDiscreteEffectTimer != null && mShadowDiscreteEffectTimer.check(deltaTime))
        {
            checkCarRollingOverShadow();//检查阴影状态
        }

        if (mSpeedUpEffectTimer != null)
            mSpeedUpEffectTimer.update(deltaTime);
	}
}
