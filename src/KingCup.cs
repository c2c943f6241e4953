using UnityEngine;

/// <summary>
/// The king's cup of the kingdom mode, a trigger box that KingCupController brings in. It is made
/// where it was put, with a destination at a random point of the arena's patrol loop (message 8),
/// shows for KingCupPreTime (state 1) and can then be taken (state 2; message 9 tells each state,
/// 0 when carried). A car that drives into it takes it and scores Mode3_PickUpKingCupScore; it
/// then rides above that car, and a car that rams its carrier takes it over (GiveUpKingCup). The
/// carrier's death drops it where the car died. The carrier that reaches the destination scores
/// KingCupScore and the cup is made anew.
/// </summary>
public class KingCup : MonoBehaviour
{
    public const int StateCarried = 0;
    public const int StatePre = 1;
    public const int StateTrigger = 2;

    private const float ArrivedDistanceSqr = 6.0f * 6.0f;
    private static readonly Vector3 CarryOffset = new Vector3(0.0f, 1.0f, 0.0f);

    public static KingCup INSTANCE;
    public static bool KingCupExits;

    /// <summary>The cup's box, which takes the cars' touches.</summary>
    public GameObject trigger;

    private GameObject mOwner;
    private int mState;
    private float mPreTimer;
    private Vector3 mBirthPosition;
    private KingCupInfo mKingCupInfo = new KingCupInfo();
    private KingCupCarDeadHandler mKingCupCarDeadHandler;

    void Awake()
    {
        INSTANCE = this;
        KingCupExits = true;
    }

    void Start()
    {
        mBirthPosition = transform.position;
        mKingCupCarDeadHandler = new KingCupCarDeadHandler(this);
        Generate();
    }

    void OnDestroy()
    {
        if (mKingCupCarDeadHandler != null)
        {
            mKingCupCarDeadHandler.remove();
        }
        if (INSTANCE == this)
        {
            INSTANCE = null;
            KingCupExits = false;
        }
    }

    public KingCupInfo getKingCupInfo()
    {
        return mKingCupInfo;
    }

    public GameObject getOwner()
    {
        return mOwner;
    }

    public string GetOwnerName()
    {
        return MonoUtils.getCarName(mOwner);
    }

    public void Taken(GameObject car)
    {
        mOwner = car;
        ChangeState(StateCarried);
        SendScore(DocumentData.Mode3_PickUpKingCupScore);
        if (car.GetComponent<GameCarFightData>().isPlayer())
        {
            LevelTaskData.SeizeKingCupTimes++;
        }
    }

    public void CheckDrop(string killeeName)
    {
        if (mOwner != null && killeeName == GetOwnerName())
        {
            Vector3 position = mOwner.transform.position;
            mOwner = null;
            transform.position = new Vector3(position.x, mBirthPosition.y, position.z);
            ChangeState(StatePre);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        GameObject car = MonoUtils.fetchRigidbodyObjectFromParent(other.gameObject);
        if (car == null || car == mOwner)
        {
            return;
        }
        GameCarFightData data = car.GetComponent<GameCarFightData>();
        if (data == null)
        {
            return;
        }
        if (mOwner != null)
        {
            mOwner.GetComponent<GameCarFightData>().GiveUpKingCup(car);
        }
        else if (mState == StateTrigger && data.IsReadyToSeizeKingCup())
        {
            Taken(car);
        }
    }

    void Update()
    {
        if (mOwner != null)
        {
            Vector3 position = mOwner.transform.position;
            transform.position = Vector3.MoveTowards(transform.position, position + CarryOffset, DocumentData.KingCupTakenSpeed * Time.deltaTime);
            Vector3 destination = mKingCupInfo.mDestination;
            if (RalbeNix.DistanceSquare(position.x, position.z, destination.x, destination.z) <= ArrivedDistanceSqr)
            {
                SendScore(DocumentData.KingCupScore);
                if (mOwner.GetComponent<GameCarFightData>().isPlayer())
                {
                    LevelTaskData.KingCupArrivedTimes++;
                }
                Generate();
            }
        }
        else if (mState == StatePre)
        {
            mPreTimer += Time.deltaTime;
            if (mPreTimer >= DocumentData.KingCupPreTime)
            {
                ChangeState(StateTrigger);
            }
        }
    }

    private void Generate()
    {
        mOwner = null;
        transform.position = mBirthPosition;
        Vector3[] points = Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0);
        mKingCupInfo.mDestination = points[RalbeNix.random(0, points.Length)];
        Message message = default(Message);
        message.what = Message.Msg_KingCupGenerated;
        message.obj1 = this;
        MessageControllCentercs.getInstance().sendMessage(message);
        ChangeState(StatePre);
    }

    /// <summary>The box takes no touches while the cup only shows.</summary>
    private void ChangeState(int state)
    {
        mState = state;
        mPreTimer = 0.0f;
        trigger.collider.enabled = state != StatePre;
        Message message = default(Message);
        message.what = Message.Msg_KingCupChangeState;
        message.value1 = state;
        MessageControllCentercs.getInstance().sendMessage(message);
    }

    private void SendScore(int score)
    {
        Message message = default(Message);
        message.what = Message.Msg_AddScore;
        message.str1 = GetOwnerName();
        message.value1 = score;
        MessageControllCentercs.getInstance().sendMessage(message);
    }
}
