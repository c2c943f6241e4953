/*
 * Supplies, for each car model, the local poses and collider boxes that fit each mountable weapon
 * prefab to that car's body, and applies them when a weapon is attached. Per-model data lives in
 * lazily built static CarEquipData objects: each Init method fills its object once, later calls do
 * nothing, and GetCarEquipData picks the method and object from a car type code. Equip
 * instantiates the weapon prefab, parents it under the car's weapon container, and looks up the
 * data through the car's GameCarFightData. It then dispatches on the weapon type to a helper that
 * copies Matrix3x3 rows into Transform or BoxCollider properties. Every car of a model shares the
 * same data object.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so built data lives for the whole run and is shared by all callers.
/// Nothing here sets a field back to null, so each model is built at most once.
/// </summary>
public static class CarEquipDataContainer {

	/// <summary>
	/// One cached placement set per car model, null until the matching Init method runs.
	/// GetCarEquipData maps several car type codes onto a single field, so one object can serve
	/// more than one code.
	/// </summary>
	private static CarEquipData beetleData;
	private static CarEquipData busData;
	private static CarEquipData bus1Data;
	private static CarEquipData bus2Data;
	private static CarEquipData ferrariData;
	private static CarEquipData hunmerData;
	/// <summary>
	/// The six numbered models use the same layout as the named ones, and each is filled by the
	/// Init method with the same number.
	/// </summary>
	private static CarEquipData newCar1Data;
	private static CarEquipData newCar2Data;
	private static CarEquipData newCar3Data;
	private static CarEquipData newCar4Data;
	private static CarEquipData newCar5Data;
	private static CarEquipData newCar6Data;

	/// <summary>
	/// Builds only the beetle data ahead of time. Every other model is built on first request in
	/// GetCarEquipData, and the beetle branch there calls InitBeetle again, which then returns at
	/// once because its field is set. Calling Init only moves the beetle's build cost earlier;
	/// lookups work without it.
	/// </summary>
	public static void Init()
	{
		InitBeetle();
	}

	/// <summary>
	/// Fills beetleData with one entry per weapon slot. In each Matrix3x3 that feeds a transform,
	/// row one is a local position, row two is Euler angles in degrees and row three is a local
	/// scale. In each one that feeds a box collider, row one is the center and row two is the size;
	/// row three stays zero because SetBoxCollider never reads it.
	/// </summary>
	private static void InitBeetle()
	{
		// The null check keeps one instance per model, so an object a caller received earlier is
		// the same object later callers receive.
		if(beetleData == null)
		{
			// The object is stored in the field before its slots are filled, so the check above
			// already sees a non-null field while the assignments below are still running.
			beetleData = new CarEquipData();

			// The five matrices alternate in shape. The first, third and fifth carry a unit third
			// row and match SetTransform, while the second and fourth have a zero third row and
			// match SetBoxCollider. EquipNormalSaw reads a root pose and collider, a trigger pose
			// and collider, and a wing pose from the object. Here the first places the root at (0,
			// 0.44, 2.07) in the container's local space, unrotated at unit scale.
			beetleData.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.4426718f, 2.065185f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// A bare pose with no collider, which EquipBounceForward copies straight onto the
			// weapon root. The root lands 1.79 units along the container's local Z and 0.48 up,
			// unrotated at unit scale.
			beetleData.bounceForward = new Matrix3x3(
				new Vector3(0, 0.477031f, 1.787628f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// Read by EquipBounceForward2 for the BounceForward2 weapon type. The x value is a
			// tiny nonzero offset, so in practice the weapon sits on the centre line.
			beetleData.bounceForward2 = new Matrix3x3(
				new Vector3(0.00000107288361f, 0.5031471f, 1.900177f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// Used by EquipBounceUp, which Equip selects for the FrontShovelBumper weapon type
			// rather than for a type named after this field.
			beetleData.bounceUp = new Matrix3x3(
				new Vector3(0, 0.4460657f, 2.365726f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			// Six matrices feed EquipDoubleWingSaw, shaped as a root pose, a root collider, a
			// trigger pose, a trigger collider and two wing poses. The third has a non-uniform
			// scale of about 4.02 by 1 by 1.56. The last turns its wing 180 degrees about Y, so
			// Quaternion.Euler maps that wing's local +X to -X and +Z to -Z, mirroring it against
			// the other wing. The tiny nonzero angles beside the 180 add only negligible tilt.
			beetleData.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.4687591f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(2.6f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.1860056f, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.738202f, -0.006405652f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Built from the same DoubleWingSaw2 type as the slot above, but here the 180 degree
			// turn sits on the fifth matrix instead of the sixth. The root collider is also wider,
			// 3.1 along X against 2.6. EquipDoubleWingSaw2 reads this field and EquipDoubleWingSaw
			// reads the other.
			beetleData.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.97f, 0.0f, 0.0f), new Vector3(3.1f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1.872849f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.08426685f, -0.00000002861023f, 0.000000000000002273737f), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));

			// The fall pose sits high above the body at Y 1.42 with a small negative Z, unlike the
			// other slots, which sit about two units forward. Equip uses it for the FalloutBall
			// weapon type.
			beetleData.fall = new Matrix3x3(
				new Vector3(0f, 1.420082f, -0.1540761f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			// Read by EquipShovelBumper for the ShovelBumper type only; FrontShovelBumper uses
			// bounceUp instead.
			beetleData.shovelBumper = new Matrix3x3(
				new Vector3(0f, 0.4327664f, 2.155746f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			// In every model's Init method the small saw's last four matrices hold the same
			// numbers; only the first, the root position, changes per car. Its root collider is
			// thin along X at 0.2 and its trigger box is 0.4, against 1.4 and 1.6 for the big saw.
			beetleData.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.61131f, 2.204803f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
			
			// Spike, thickBumper, bumper2 and thickNail are plain poses like bounceForward. Each
			// is applied only to the weapon root by its own Equip helper, and none has a collider
			// entry, so any collider on those prefabs keeps its prefab values.
			beetleData.spike = new Matrix3x3(
				new Vector3(0f, 0.3582077f, 2.152629f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			beetleData.thickBumper = new Matrix3x3(
				new Vector3(0f, 0.4817278f, 1.928154f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			beetleData.bumper2 = new Matrix3x3(
				new Vector3(0.00000107288361f, 0.4261038f, 1.777004f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// The last slot filled for the beetle. Every Init method here assigns the same
			// thirteen slots, though the order of the assignments varies between methods.
			beetleData.thickNail = new Matrix3x3(
				new Vector3(-0.0000009536743f, 0.3441885f, 1.948074f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
		}
	}

	/// <summary>
	/// Second bus variant, returned for CarTypeBus2. Its collider sizes and wing poses match
	/// bus1's, and only the body offsets move. For example, bounceForward sits at Y -0.20 and Z
	/// 3.11 here, against -0.27 and 2.69 for bus1.
	/// </summary>
	private static void InitBus2()
	{
		if(bus2Data == null)
		{
			bus2Data = new CarEquipData();
			
			// Negative Y values, here and in most bus2 slots, place the weapon below the
			// container's local origin.
			bus2Data.bounceForward2 = new Matrix3x3(new Vector3(0.000004768372f, -0.1204259f, 3.046741f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			bus2Data.bumper2 = new Matrix3x3(new Vector3(0.000004768372f, -0.1135824f, 3.070571f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// The buses' double wing saw uses a wider root collider, 3.3 units along X against 2.6
			// on the beetle. Its fifth matrix shifts that part 0.17 units toward -X.
			bus2Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, -0.07857871f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3.3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(-0.1717834f, -0.00000002980232f, -0.000000001862645f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(2.142516f, -0.006405622f, 0.007141111f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The fourth matrix centers the trigger collider 0.02 units along X instead of at
			// zero, and that collider is 1.1 wide against 0.9 on the beetle.
			bus2Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558249f, -0.08937335f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.93f, 0.0f, 0.0f), new Vector3(3.8f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.1f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.256153f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.2960473f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Fall sits at Y 1.91 and Z 0.98, forward of the beetle's fall pose, whose Z is
			// negative.
			bus2Data.fall = new Matrix3x3(new Vector3(0f, 1.910142f, 0.9797549f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			bus2Data.bounceForward = new Matrix3x3(new Vector3(0, -0.2007511f, 3.110973f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			bus2Data.bounceUp = new Matrix3x3(new Vector3(0, -0.1915824f, 3.521938f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// The bus big saw is scaled by 1.3 on every axis. BoxCollider size is measured in the
			// collider's local space, so the 1.4 by 0.5 by 0.6 root box becomes 1.82 by 0.65 by
			// 0.78 in the container's space. Its trigger box is 1.6 by 1 by 1, shallower along Z
			// than the 2 used on the smaller cars.
			bus2Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.02783132f, 3.334009f), new Vector3(0, 0, 0), new Vector3(1.3f, 1.3f, 1.3f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0.00000002292486f, -0.04895357f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 1f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			bus2Data.shovelBumper = new Matrix3x3(new Vector3(0f, -0.05554461f, 3.31286f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			bus2Data.thickBumper = new Matrix3x3(new Vector3(0f, -0.09106708f, 3.081846f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			bus2Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, -0.0855186f, 3.083625f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			bus2Data.spike = new Matrix3x3(new Vector3(0f, -0.03098178f, 3.299467f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// Only the first matrix differs from the other models' small saws; the other four
			// repeat the shared trigger and wing values.
			bus2Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, -0.03997874f, 3.376035f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// First bus variant, returned for CarTypeBus1. It is the lowest-mounted of the buses, with
	/// thickNail at Y -0.36.
	/// </summary>
	private static void InitBus1()
	{
		if(bus1Data == null)
		{
			bus1Data = new CarEquipData();
			
			bus1Data.bounceForward2 = new Matrix3x3(new Vector3(0.000004768372f, -0.2509849f, 2.603923f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));

			bus1Data.bumper2 = new Matrix3x3(new Vector3(0.000004768372f, -0.2896135f, 2.601537f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));

			// Identical to the double wing saws of busData and bus2Data except for the root's Y
			// offset, which is -0.25 here.
			bus1Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, -0.2487781f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3.3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(-0.1717834f, -0.00000002980232f, -0.000000001862645f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(2.142516f, -0.006405622f, 0.007141111f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Matches bus2's doubleWingSaw2 except for the root's Y, which is -0.26 here against
			// -0.09.
			bus1Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558249f, -0.2582366f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.93f, 0.0f, 0.0f), new Vector3(3.8f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.1f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.256153f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.2960473f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));

			// Same Z as bus2's fall pose, 0.98, but 0.09 lower, since 1.91 minus 1.82 is 0.09.
			bus1Data.fall = new Matrix3x3(new Vector3(0f, 1.819642f, 0.9797549f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			bus1Data.bounceForward = new Matrix3x3(new Vector3(0, -0.269264f, 2.690704f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			bus1Data.bounceUp = new Matrix3x3(new Vector3(0, -0.2790458f, 3.08761f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			// Same 1.3 scale and box sizes as the bus2 big saw; only the root position changes.
			bus1Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, -0.092489f, 2.872104f), new Vector3(0, 0, 0), new Vector3(1.3f, 1.3f, 1.3f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0.00000002292486f, -0.04895357f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 1f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Bus1's shovelBumper sits about 0.17 lower than bus2's, since -0.229 against -0.056
			// gives that gap.
			bus1Data.shovelBumper = new Matrix3x3(new Vector3(0f, -0.2290895f, 2.826747f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			bus1Data.thickBumper = new Matrix3x3(new Vector3(0f, -0.2402065f, 2.624284f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			bus1Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, -0.3577669f, 2.588045f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			bus1Data.spike = new Matrix3x3(new Vector3(0f, -0.3283117f, 2.868564f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			bus1Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, -0.1966074f, 2.95058f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds busData in the same layout as the other bus variants, but with positive Y offsets
	/// like the beetle's.
	/// </summary>
	private static void InitBus()
	{
		if(busData == null)
		{
			busData = new CarEquipData();
			
			busData.bounceForward2 = new Matrix3x3(new Vector3(0.000004768372f, 0.40576f, 2.63458f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			busData.bumper2 = new Matrix3x3(new Vector3(0.000004768372f, 0.4280884f, 2.552499f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// Same as the other buses' double wing saw apart from the root's Y of 0.44.
			busData.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.4409354f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3.3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(-0.1717834f, -0.00000002980232f, -0.000000001862645f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(2.142516f, -0.006405622f, 0.007141111f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The root pose repeats the beetle's doubleWingSaw2 exactly, while the collider and
			// wing values match the other buses.
			busData.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.93f, 0.0f, 0.0f), new Vector3(3.8f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.1f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.256153f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.2960473f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The highest fall pose of the three buses, at Y 2.12.
			busData.fall = new Matrix3x3(new Vector3(0f, 2.119593f, 0.9797549f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			busData.bounceForward = new Matrix3x3(new Vector3(0, 0.4618952f, 2.774581f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			busData.bounceUp = new Matrix3x3(new Vector3(0, 0.3696719f, 3.467346f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// The root sits at Y 0.50 and Z 2.97; its scale and boxes match the other buses.
			busData.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.5001299f, 2.971389f), new Vector3(0, 0, 0), new Vector3(1.3f, 1.3f, 1.3f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0.00000002292486f, -0.04895357f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 1f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			busData.shovelBumper = new Matrix3x3(new Vector3(0f, 0.4948732f, 3.182895f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			busData.thickBumper = new Matrix3x3(new Vector3(0f, 0.5190213f, 2.868522f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			busData.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.3957093f, 2.809595f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			busData.spike = new Matrix3x3(new Vector3(0f, 0.4936154f, 2.972139f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			busData.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.4814186f, 3.285587f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds hunmerData, which GetCarEquipData returns for both CarTypeHunmer1 and CarTypeHunmer2,
	/// so both codes receive the same object.
	/// </summary>
	private static void InitHunmer()
	{
		if(hunmerData == null)
		{
			hunmerData = new CarEquipData();
			
			hunmerData.bounceForward2 = new Matrix3x3(new Vector3(0.000007152557f, 0.4788518f, 2.152805f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			hunmerData.bumper2 = new Matrix3x3(new Vector3(0.000007152557f, 0.4411125f, 2.166152f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// The fifth matrix is all zeros in position with unit scale, so that part stays at the
			// root's origin. The sixth still carries the 180 degree turn and sits 1.99 units along
			// X.
			hunmerData.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.4409354f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3.0f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0f, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.989857f, -0.006405652f, 0.007140428f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The root collider is centered at 0.91 and is 3.6 wide, between the beetle's 3.1 and
			// the buses' 3.8.
			hunmerData.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558249f, 0.413609f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.91f, 0.0f, 0.0f), new Vector3(3.6f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.064581f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.1986786f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// A fall Z of 0.37 lies between the beetle's negative value and the buses' 0.98.
			hunmerData.fall = new Matrix3x3(new Vector3(0f, 1.668607f, 0.3698153f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			hunmerData.bounceForward = new Matrix3x3(new Vector3(0, 0.495465f, 2.210659f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			hunmerData.bounceUp = new Matrix3x3(new Vector3(0, 0.5026524f, 2.634807f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// Unlike the beetle and ferrari, the hunmer big saw uses the buses' 1.3 scale, their
			// trigger offset and their 1 unit trigger depth.
			hunmerData.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.6928806f, 2.373912f), new Vector3(0, 0, 0), new Vector3(1.3f, 1.3f, 1.3f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0.00000002292486f, -0.04895357f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 1f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The Y of 0.4948733 nearly equals the bus shovelBumper's 0.4948732; only Z differs,
			// 2.48 against 3.18.
			hunmerData.shovelBumper = new Matrix3x3(new Vector3(0f, 0.4948733f, 2.476055f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			hunmerData.thickBumper = new Matrix3x3(new Vector3(0f, 0.519021f, 2.287845f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			hunmerData.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.3980882f, 2.184852f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			hunmerData.spike = new Matrix3x3(new Vector3(0f, 0.4084325f, 2.468696f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			hunmerData.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.6151476f, 2.518363f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds ferrariData, which CarTypeOrangeFerrari and CarTypeRedFerrari share.
	/// </summary>
	private static void InitFerrari()
	{
		if(ferrariData == null)
		{
			ferrariData = new CarEquipData();
			
			ferrariData.bounceForward2 = new Matrix3x3(new Vector3(-0.000001907349f, 0.4057608f, 2.314739f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			ferrariData.bumper2 = new Matrix3x3(new Vector3(-0.000001907349f, 0.3657312f, 2.217025f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// Holds the same numbers as NewCar1's double wing saw, matrix for matrix.
			ferrariData.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.4409354f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The trigger collider is centered 0.018 along X, slightly less than the 0.02 used by
			// the hunmer and the buses.
			ferrariData.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.97f, 0.0f, 0.0f), new Vector3(3.5f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.018f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.050107f, -0.0000002384186f, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.09318841f, -0.0000002384186f, 0f), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			ferrariData.fall = new Matrix3x3(new Vector3(0f, 1.340129f, -0.4739499f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			ferrariData.bounceForward = new Matrix3x3(new Vector3(0, 0.4618952f, 2.412864f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			ferrariData.bounceUp = new Matrix3x3(new Vector3(0, 0.4410093f, 2.875057f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			// The ferrari big saw takes the beetle's unit scale and trigger values, with the root
			// moved to Y 0.45 and Z 2.52.
			ferrariData.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.4500382f, 2.521175f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			ferrariData.shovelBumper = new Matrix3x3(new Vector3(0f, 0.4176054f, 2.514472f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			ferrariData.thickBumper = new Matrix3x3(new Vector3(0f, 0.4817278f, 2.265876f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			ferrariData.thickNail = new Matrix3x3(new Vector3(-0.0000008985103f, 0.3530902f, 2.37354f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			ferrariData.spike = new Matrix3x3(new Vector3(0f, 0.3520043f, 2.530693f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			ferrariData.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.5295293f, 2.536472f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds newCar1Data, returned only for CarTypeNewCar1. Its shovelBumper pose equals the
	/// ferrari's.
	/// </summary>
	private static void InitNewCar1()
	{
		if(newCar1Data == null)
		{
			newCar1Data = new CarEquipData();
			
			newCar1Data.bounceForward2 = new Matrix3x3(new Vector3(0.000006198883f, 0.40576f, 2.245147f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar1Data.bumper2 = new Matrix3x3(new Vector3(0.000006198883f, 0.3657315f, 2.155311f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar1Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.4409354f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// The trigger collider is centered at zero, where the ferrari uses 0.018.
			newCar1Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.93f, 0.0f, 0.0f), new Vector3(3.5f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.060018f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.1860758f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Fall at Y 1.21, the lowest fall pose of all the models.
			newCar1Data.fall = new Matrix3x3(new Vector3(0f, 1.21463f, 0.1188922f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar1Data.bounceForward = new Matrix3x3(new Vector3(0, 0.5290444f, 2.216449f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar1Data.bounceUp = new Matrix3x3(new Vector3(0, 0.4410098f, 2.752017f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar1Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.5859778f, 2.346096f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar1Data.shovelBumper = new Matrix3x3(new Vector3(0f, 0.4176054f, 2.514472f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar1Data.thickBumper = new Matrix3x3(new Vector3(0f, 0.4817278f, 2.201423f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar1Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.43627f, 2.31866f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar1Data.spike = new Matrix3x3(new Vector3(0f, 0.3728259f, 2.495536f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar1Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.5572922f, 2.495464f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds newCar2Data for CarTypeNewCar2.
	/// </summary>
	private static void InitNewCar2()
	{
		if(newCar2Data == null)
		{
			newCar2Data = new CarEquipData();
			
			newCar2Data.bounceForward2 = new Matrix3x3(new Vector3(0.000001907349f, 0.40576f, 2.141098f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar2Data.bumper2 = new Matrix3x3(new Vector3(0.00000107288361f, 0.3657315f, 2.011096f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// One of three models whose double wing saw root has a positive Z offset, 0.29 here.
			// NewCar4 uses 0.05 and NewCar6 uses 0.33, while the rest use -0.03.
			newCar2Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.2911923f, 0.2867122f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar2Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.96f, 0.0f, 0.0f), new Vector3(3.4f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.002717f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.07977211f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));

			// NewCar2, NewCar3 and NewCar5 share the ferrari's fall height of 1.34 and differ only
			// in Z.
			newCar2Data.fall = new Matrix3x3(new Vector3(0f, 1.340129f, 0.1782374f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar2Data.bounceForward = new Matrix3x3(new Vector3(0, 0.3209937f, 2.220054f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar2Data.bounceUp = new Matrix3x3(new Vector3(0, 0.2630074f, 2.674423f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar2Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.4500382f, 2.317585f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar2Data.shovelBumper = new Matrix3x3(new Vector3(0f, 0.1987689f, 2.533294f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar2Data.thickBumper = new Matrix3x3(new Vector3(0f, 0.3374016f, 2.265876f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar2Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.2903407f, 2.254337f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar2Data.spike = new Matrix3x3(new Vector3(0f, 0.2704289f, 2.480495f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar2Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.4354041f, 2.536472f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds newCar3Data for CarTypeNewCar3.
	/// </summary>
	private static void InitNewCar3()
	{
		if(newCar3Data == null)
		{
			newCar3Data = new CarEquipData();
			
			newCar3Data.bounceForward2 = new Matrix3x3(new Vector3(0.000005722046f, 0.40576f, 1.917366f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar3Data.bumper2 = new Matrix3x3(new Vector3(0.000005722046f, 0.3657315f, 1.86016f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// Differs from NewCar1's double wing saw only in the root's Y, 0.27 against 0.44.
			newCar3Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.2684176f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Repeats the beetle's doubleWingSaw2 number for number, including the 3.1 root
			// collider and the 0.9 trigger width.
			newCar3Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.97f, 0.0f, 0.0f), new Vector3(3.1f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1.872849f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.08426685f, -0.00000002861023f, 0.000000000000002273737f), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar3Data.fall = new Matrix3x3(new Vector3(0f, 1.340129f, -0.3774953f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar3Data.bounceForward = new Matrix3x3(new Vector3(0, 0.2799199f, 1.998771f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar3Data.bounceUp = new Matrix3x3(new Vector3(0, 0.3083041f, 2.503543f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar3Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.4500382f, 2.11964f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar3Data.shovelBumper = new Matrix3x3(new Vector3(0f, 0.4176056f, 2.271556f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar3Data.thickBumper = new Matrix3x3(new Vector3(0f, 0.4375679f, 2.030319f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar3Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.3530905f, 2.064361f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar3Data.spike = new Matrix3x3(new Vector3(0f, 0.3520043f, 2.206794f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar3Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.5295298f, 2.345085f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds newCar4Data, the lowest-mounted of the numbered cars, with bounceForward at Y 0.04.
	/// </summary>
	private static void InitNewCar4()
	{
		if(newCar4Data == null)
		{
			newCar4Data = new CarEquipData();
			
			newCar4Data.bounceForward2 = new Matrix3x3(new Vector3(0.000002384186f, 0.1495659f, 2.396268f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar4Data.bumper2 = new Matrix3x3(new Vector3(0.000002384186f, 0.1455767f, 2.295576f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// A root Y of 0.05 places this wing saw lower than on any other numbered car.
			newCar4Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.05093122f, 0.04912518f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar4Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.97f, 0.0f, 0.0f), new Vector3(3.4f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.031526f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.1046282f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			// Fall at Y 1.70 and Z 0.69.
			newCar4Data.fall = new Matrix3x3(new Vector3(0f, 1.695357f, 0.6943164f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar4Data.bounceForward = new Matrix3x3(new Vector3(0, 0.03826356f, 2.464241f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar4Data.bounceUp = new Matrix3x3(new Vector3(0, 0.02759671f, 3.096603f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar4Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.2382224f, 2.681659f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar4Data.shovelBumper = new Matrix3x3(new Vector3(0f, 0.1649411f, 2.66595f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar4Data.thickBumper = new Matrix3x3(new Vector3(0f, 0.1713097f, 2.453411f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar4Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.1293013f, 2.409595f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar4Data.spike = new Matrix3x3(new Vector3(0f, 0.1282151f, 2.732646f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar4Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.2696469f, 2.788902f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds newCar5Data for CarTypeNewCar5.
	/// </summary>
	private static void InitNewCar5()
	{
		if(newCar5Data == null)
		{
			newCar5Data = new CarEquipData();
			
			newCar5Data.bounceForward2 = new Matrix3x3(new Vector3(0.000006198883f, 0.273536f, 2.537773f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar5Data.bumper2 = new Matrix3x3(new Vector3(0.000006198883f, 0.2756169f, 2.392192f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar5Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.3671439f, -0.03119708f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar5Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.97f, 0.0f, 0.0f), new Vector3(3.5f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.078146f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.1834971f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar5Data.fall = new Matrix3x3(new Vector3(0f, 1.340129f, -0.228497f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar5Data.bounceForward = new Matrix3x3(new Vector3(0, 0.3307106f, 2.601444f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar5Data.bounceUp = new Matrix3x3(new Vector3(0, 0.3344223f, 3.030838f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar5Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.4500382f, 2.717952f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar5Data.shovelBumper = new Matrix3x3(new Vector3(0f, 0.4176056f, 2.856681f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar5Data.thickBumper = new Matrix3x3(new Vector3(0f, 0.3661168f, 2.649704f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar5Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.3530905f, 2.600135f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar5Data.spike = new Matrix3x3(new Vector3(0f, 0.3520043f, 2.849781f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar5Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.4740365f, 2.920307f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Builds newCar6Data for CarTypeNewCar6. Its small saw root, at Z 3.02, is the farthest
	/// forward of the numbered cars.
	/// </summary>
	private static void InitNewCar6()
	{
		if(newCar6Data == null)
		{
			newCar6Data = new CarEquipData();
			
			newCar6Data.bounceForward2 = new Matrix3x3(new Vector3(0.0000009536743f, 0.40576f, 2.580432f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			newCar6Data.bumper2 = new Matrix3x3(new Vector3(0.0000009536743f, 0.3657315f, 2.487911f), new Vector3(0, 0, 0), new Vector3(1, 1, 1));
			
			// A root Z of 0.33 is the largest forward shift of any double wing saw root built
			// here.
			newCar6Data.doubleWingSaw = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9870529f, 0.2282784f, 0.3293948f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.0f, 0.0f, 0.0f), new Vector3(3f, 0.4f, 1.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(1, -0.05123335f, 0), new Vector3(0.0f, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.9f, 0.6f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(1.966208f, -0.00640583f, 0.007141113f), new Vector3(-0.00007629396f, 180, 0.00003051758f), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar6Data.doubleWingSaw2 = new DoubleWingSaw2(
				new Matrix3x3(new Vector3(-0.9558247f, 0.4667523f, -0.0000004880126f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.97f, 0.0f, 0.0f), new Vector3(3.5f, 0.4f, 1.4f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0.8651886f, 0.02626801f, -0.05891418f), new Vector3(0, 0, 0), new Vector3(4.022748f, 1.0f, 1.564975f)),
				new Matrix3x3(new Vector3(0.02f, 0.0f, 0.0f), new Vector3(1.0f, 0.7f, 1.3f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(2.107651f, 0, -0.08931351f), new Vector3(0, 180, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(-0.1667296f, 0, 0), new Vector3(0.000006830189f, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar6Data.fall = new Matrix3x3(new Vector3(0f, 1.442363f, 0.2013812f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar6Data.bounceForward = new Matrix3x3(new Vector3(0, 0.3139594f, 2.662506f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar6Data.bounceUp = new Matrix3x3(new Vector3(0, 0.2745821f, 3.106205f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar6Data.bigSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0.0f, 0.4500382f, 2.784717f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.4f, 0.5f, 0.6f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.04198954f, -0.1386404f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)),
				new Matrix3x3(new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.6f, 1f, 2f), new Vector3(0.0f, 0.0f, 0.0f)),
				new Matrix3x3(new Vector3(0, -0.129855f, -0.163f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f)));
			
			newCar6Data.shovelBumper = new Matrix3x3(new Vector3(0f, 0.3555577f, 2.965732f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar6Data.thickBumper = new Matrix3x3(new Vector3(0f, 0.34635f, 2.68893f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));

			newCar6Data.thickNail = new Matrix3x3(new Vector3(-0.0000009536743f, 0.2628386f, 2.678134f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar6Data.spike = new Matrix3x3(new Vector3(0f, 0.2843153f, 2.908622f), new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
			
			newCar6Data.smallSaw = new NormalSaw(
				new Matrix3x3(new Vector3(0, 0.4561999f, 3.015934f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.2f, 0.7f, 0.7f), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.03161103f, -0.001760244f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)),
				new Matrix3x3(new Vector3(0, 0, 0), new Vector3(0.4f, 1, 1), new Vector3(0, 0, 0)),
				new Matrix3x3(new Vector3(0, -0.118504f, -0.3159851f), new Vector3(0, 0, 0), new Vector3(1, 1, 1)));
		}
	}

	/// <summary>
	/// Maps a car type code to the placement data for its model and builds the data on first
	/// request. The beetle, hunmer and ferrari models each serve two codes with one object. A code
	/// matching no case returns null. Equip passes the result straight to helpers that read fields
	/// from it, so the car types it is called with must be among those listed.
	/// </summary>
	public static CarEquipData GetCarEquipData(int carType)
	{
		// Null remains the result for any code not matched below.
		CarEquipData carEquipmentData = null;
		
		// The cases are constants from CarInfos, so two labels with the same value would not
		// compile, and the order of the cases does not change which one matches.
		switch (carType) {
		// Both beetle codes fall through to one branch and receive the same cached object, so a
		// change made to it through one code shows up for the other.
		case CarInfos.CarTypeBettle1:
		case CarInfos.CarTypeBettle2:
			// Calling the Init method before each read makes the lookup independent of whether
			// Init ran first; after the first build it returns at once.
			InitBeetle ();
			carEquipmentData = beetleData;
			break;
		// The two bus codes map to separate objects, unlike the paired codes above and below.
		case CarInfos.CarTypeBus1:
			InitBus1 ();
			carEquipmentData = bus1Data;
			break;
		case CarInfos.CarTypeBus2:
			InitBus2 ();
			carEquipmentData = bus2Data;
			break;
		case CarInfos.CarTypeHunmer2:
		case CarInfos.CarTypeHunmer1:
			InitHunmer ();
			carEquipmentData = hunmerData;
			break;
		case CarInfos.CarTypeOrangeFerrari:
		case CarInfos.CarTypeRedFerrari:
			InitFerrari ();
			carEquipmentData = ferrariData;
			break;
		// Each numbered car code has its own Init method and field.
		case CarInfos.CarTypeNewCar1:
			InitNewCar1();
			carEquipmentData = newCar1Data;
			break;
		case CarInfos.CarTypeNewCar2:
			InitNewCar2();
			carEquipmentData = newCar2Data;
			break;
		case CarInfos.CarTypeNewCar3:
			InitNewCar3();
			carEquipmentData = newCar3Data;
			break;
		case CarInfos.CarTypeNewCar4:
			InitNewCar4();
			carEquipmentData = newCar4Data;
			break;
		case CarInfos.CarTypeNewCar5:
			InitNewCar5();
			carEquipmentData = newCar5Data;
			break;
		case CarInfos.CarTypeNewCar6:
			InitNewCar6();
			carEquipmentData = newCar6Data;
			break;
		}

		// Returns the shared instance, not a copy, so a caller that changes its fields changes
		// them for every later car of that model.
		return carEquipmentData;
	}

	/// <summary>
	/// Creates the prefab for weaponType, places it under the weapons container, fits it to the car
	/// and returns the new GameObject. The car transform is used only to reach its
	/// GameCarFightData, and the fitted pose comes from the data for that component's AICarType.
	/// </summary>
	public static GameObject Equip(Transform car, Transform weapons, Weapons.WeaponType weaponType)
	{
		// Object.Instantiate with no position or parent keeps the prefab's own transform values.
		// The as cast yields null if the prefab is not a GameObject, and the next line would then
		// throw.
		GameObject weaponInstance = Object.Instantiate (PrefabSources.GetEquipment (weaponType)) as GameObject;
		Transform weapon = weaponInstance.transform;

		// Applied to the weapons container's game object as a whole; the new instance is attached
		// to that container on the next line.
		MonoUtils.SetRendererCubemap(weapons.gameObject);
		// Assigning Transform.parent keeps the world pose, so Unity rewrites the local position,
		// rotation and scale to match. Each weapon case below then overwrites those local values,
		// so the prefab's spawn pose has no effect for the handled types.
		weapon.parent = weapons;
		// GetComponent returns null if the car has no GameCarFightData, and reading AICarType
		// would then throw, so the car must carry that component.
		var carEquipmentData = GetCarEquipData(car.GetComponent<GameCarFightData>().AICarType);
		// Each case picks one slot of the car's data. Most names line up, but Bounce reads
		// bounceForward, FalloutBall reads fall, FrontShovelBumper reads bounceUp and
		// BigElectricSaw reads bigSaw.
		switch (weaponType)
		{
		// The two double wing saw types and the two saw types also fit collider and child parts;
		// every other case moves only the root.
		case Weapons.WeaponType.DoubleWingSaw2:
			EquipDoubleWingSaw2(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.BounceForward2:
			EquipBounceForward2(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.Bumper2:
			EquipBumper2(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.BigElectricSaw:
			EquipBigSaw(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.Spike:
			EquipSpike(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.Bounce:
			EquipBounceForward(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.DoubleWingSaw:
			EquipDoubleWingSaw(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.FalloutBall:
			EquipFall(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.FrontShovelBumper:
			EquipBounceUp(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.ShovelBumper:
			EquipShovelBumper(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.SmallElectricSaw:
			EquipSmallElectricSaw(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.ThickBumper:
			EquipThickBumper(weapon, carEquipmentData);
			break;
		case Weapons.WeaponType.ThickNail:
			EquipThickNail(weapon, carEquipmentData);
			break;
		// A weapon type with no case stays parented with the local values Unity computed from its
		// spawn pose, and still gets the Awake call below.
		default:
			break;
		}

		// Unity already calls Awake while instantiating an active prefab, so this is a second
		// call, made after the pose and colliders are set. Anything Awake reads from the transform
		// or colliders therefore sees the per-car values. The instance must carry a Weapon
		// component or this line throws.
		weaponInstance.GetComponent<Weapon>().Awake();

		// The caller receives the instance itself. The instance is already a child of the
		// container, so destroying the container destroys it too.
		return weaponInstance;
	}

	/// <summary>
	/// Copies one pose onto a transform in local space. Row one becomes the position, row two is
	/// read as Euler angles in degrees and row three becomes the scale. The three properties are
	/// independent, so the order of the assignments does not change the result.
	/// </summary>
	private static void SetTransform(Transform trs, Matrix3x3 data)
	{
		trs.localPosition = data.row1;
		// Quaternion.Euler applies the Z, then X, then Y rotations. For example, (0, 180, 0) gives
		// a half turn about the parent's Y axis.
		trs.localRotation = Quaternion.Euler(data.row2);
		trs.localScale = data.row3;
	}

	/// <summary>
	/// Sets the center and size in the collider's own local space, so Unity multiplies both by the
	/// object's scale when it builds the physical box; row three of the matrix is never read.
	/// </summary>
	private static void SetBoxCollider(BoxCollider boxCollider, Matrix3x3 data)
	{
		boxCollider.center = data.row1;
		boxCollider.size = data.row2;
	}

	/// <summary>
	/// Fits the three parts of a saw. The root gets a pose and BoxCollider, the child named by
	/// CarEquipData.SawTrigger gets a pose and its own BoxCollider, and the child named by
	/// CarEquipData.SawWing gets a pose only. Both saw sizes share this method and differ only in
	/// the NormalSaw passed in.
	/// </summary>
	private static void EquipNormalSaw(Transform weapon, NormalSaw weaponData)
	{
		weapon.localPosition = weaponData.parentTransform.row1;
		SetTransform(weapon, weaponData.parentTransform);
		// The root must carry a BoxCollider, because GetComponent returns null otherwise and the
		// collider write then throws.
		SetBoxCollider(weapon.GetComponent<BoxCollider>(), weaponData.parentBoxCollider);
		
		// FindChild searches below the weapon by name or slash-separated path and returns null
		// when nothing matches, so the prefab must have a trigger child with exactly this name.
		Transform trigger = weapon.FindChild (CarEquipData.SawTrigger);
		SetTransform (trigger, weaponData.triggerTransform);
		SetBoxCollider (trigger.GetComponent<BoxCollider> (), weaponData.triggerBoxCollider);

		// The wing gets a pose but no collider values.
		SetTransform (weapon.FindChild (CarEquipData.SawWing), weaponData.wing);
	}

	/// <summary>
	/// Follows the same steps as EquipNormalSaw and adds a second wing: the trigger child gets a
	/// pose and a box, then the right and left wing children each get a pose. This overload takes a
	/// DoubleWingSaw2 directly, and the overload taking CarEquipData below only chooses which slot
	/// to pass. C# picks between the two by the static type of the second argument.
	/// </summary>
	private static void EquipDoubleWingSaw(Transform weapon, DoubleWingSaw2 weaponData)
	{
		weapon.localPosition = weaponData.parentTransform.row1;
		SetTransform(weapon, weaponData.parentTransform);
		SetBoxCollider(weapon.GetComponent<BoxCollider>(), weaponData.parentBoxCollider);
		
		Transform trigger = weapon.FindChild (CarEquipData.DoubleWingSaw2DoubleWingTrigger);
		SetTransform (trigger, weaponData.triggerTransform);
		SetBoxCollider (trigger.GetComponent<BoxCollider> (), weaponData.triggerBoxCollider);
		
		// The wings are posed separately, so a 180 degree entry in the data turns only one of them
		// to face the other way.
		SetTransform (weapon.FindChild (CarEquipData.DoubleWingSaw2RightWing), weaponData.rightWing);
		SetTransform (weapon.FindChild (CarEquipData.DoubleWingSaw2LeftWing), weaponData.leftWing);
	}

	/// <summary>
	/// Passes the doubleWingSaw2 slot. The argument's type is DoubleWingSaw2, so this call resolves
	/// to the fitting overload and not back to this method.
	/// </summary>
	private static void EquipDoubleWingSaw2(Transform weapon, CarEquipData carEquipmentData)
	{
		EquipDoubleWingSaw (weapon, carEquipmentData.doubleWingSaw2);
	}
	
	/// <summary>
	/// Selects the doubleWingSaw slot. Both slots hold DoubleWingSaw2 objects, so the two weapon
	/// types differ only in their numbers.
	/// </summary>
	private static void EquipDoubleWingSaw(Transform weapon, CarEquipData carEquipmentData)
	{
		EquipDoubleWingSaw (weapon, carEquipmentData.doubleWingSaw);
	}
	
	/// <summary>
	/// Small and big saws go through the same fitting code; only the NormalSaw object differs.
	/// </summary>
	private static void EquipSmallElectricSaw(Transform weapon, CarEquipData carEquipmentData)
	{
		EquipNormalSaw (weapon, carEquipmentData.smallSaw);
	}
	
	private static void EquipBigSaw(Transform weapon, CarEquipData carEquipmentData)
	{
		EquipNormalSaw (weapon, carEquipmentData.bigSaw);
	}
	
	/// <summary>
	/// Root-only weapons: each of these helpers copies one Matrix3x3 onto the weapon root and
	/// touches no child or collider.
	/// </summary>
	private static void EquipBumper2(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.bumper2);
	}
	
	private static void EquipBounceForward2(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.bounceForward2);
	}
	
	private static void EquipSpike(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.spike);
	}
	
	private static void EquipBounceForward(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.bounceForward);
	}
	
	/// <summary>
	/// Reached from the FrontShovelBumper case in Equip.
	/// </summary>
	private static void EquipBounceUp(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.bounceUp);
	}
	
	private static void EquipShovelBumper(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.shovelBumper);
	}
	
	/// <summary>
	/// Reached from the FalloutBall case; this is the pose that sits high above the body.
	/// </summary>
	private static void EquipFall(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.fall);
	}
	
	private static void EquipThickBumper(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.thickBumper);
	}
	
	/// <summary>
	/// The last of the root-only helpers. Like the others, it relies on Equip having already set
	/// the parent, because the local values it writes are relative to that parent.
	/// </summary>
	private static void EquipThickNail(Transform weapon, CarEquipData carEquipmentData)
	{
		SetTransform(weapon, carEquipmentData.thickNail);
	}
}
